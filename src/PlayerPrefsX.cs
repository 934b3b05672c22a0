using UnityEngine;

/// <summary>
/// Bools kept in PlayerPrefs as an int, 1 for true and 0 for false.
/// </summary>
public class PlayerPrefsX
{
    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
