/*
 * Holds string constants shared across scripts: a share message, a daily event key, and
 * PlayerPrefs key names, so every reader and writer of a saved value uses the same spelling.
 * ACCEPT_POLICY is the flag the privacy policy screen stores once the policy is accepted.
 */
using UnityEngine;


public class AppConstants
{
    /// <summary>
    /// Message text with a newline before the store page link at its end.
    /// </summary>
    public const string FB_TEXT = "Hey Guys, I have treated the Cursed Zombies and now they look like humans, what are you waiting for? Try this Zombie Surgeon Specialist Game HERE...\n" +
                                  "https://play.google.com/store/apps/details?id=com.examplegames.zombie.doctor";

    //Daily Event Constants
    public const string UNLOCK_ADS = "unlock_ads";

    //PlayerPref Constants
    public const string REMOVEADS_PURCHASED = "REMOVEADS_PURCHASED";
    public const string FREEMODE="FREEMODE";
    public const string IS_LEVELS_UNLOCKED = "IS_LEVELS_UNLOCKED";
    public const string AllLevels = "AllLevels";
    public const string FAILCOUNTER = "FAILCOUNTER";
    public const string SUCCESSCOUNTER = "SUCCESSCOUNTER";
   public const string Gun2 = "Gun2";
    public const string Gun3 = "Gun3";
    public const string Gun4 = "Gun4";
    public const string CURRENT_LEVEL = "CURRENT_LEVEL";
    public const string ACCEPT_POLICY = "ACCEPT_POLICY";

    
}
