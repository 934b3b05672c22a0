// Stand-ins for Firebase Analytics and the ad services (AdsCalling, RALNELOR, DMAD): they show no ad
// and send nothing; each writes what it was asked to Debug.Log. RALNELOR's ShowRateUs and ShowMoreFun
// return the store page URL for the game to open.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name)
        {
            Debug.Log("Firebase event: " + name);
        }
    }
}

public class AdsCalling
{
    public static AdsCalling Instance { get; } = new AdsCalling();

    public void ShowInterstitial()
    {
        Debug.Log("Ads: interstitial");
    }

    public void ShowCrossPromotion()
    {
        Debug.Log("Ads: cross promotion");
    }
}

public class RALNELOR
{
    public static RALNELOR Instance { get; } = new RALNELOR();

    public void ShowCustomMoreFun()
    {
        Debug.Log("RALNELOR: show more fun");
    }

    public void HideCustomMoreFun()
    {
        Debug.Log("RALNELOR: hide more fun");
    }

    public void LogEvent(string name)
    {
        Debug.Log("RALNELOR event: " + name);
    }

    public string ShowRateUs()
    {
        Debug.Log("RALNELOR: rate us");
        return "market://details?id=com.example.game";
    }

    public string ShowMoreFun()
    {
        Debug.Log("RALNELOR: more fun");
        return "market://search?q=pub:Example";
    }
}

public class DMAD
{
    public static DMAD Instance { get; } = new DMAD();

    public void LogEvent(string name)
    {
        Debug.Log("DMAD event: " + name);
    }
}
