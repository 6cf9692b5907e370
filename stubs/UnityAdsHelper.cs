// Stand-in for the Unity Ads helper (not the ad service): logs what it is asked to show. A video is
// ready unless a test's own call says otherwise.
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Tests")]

public static class UnityAdsHelper
{
    internal static bool videoReady = true;

    public static bool IsReady()
    {
        return videoReady;
    }

    public static void ShowAd()
    {
        ShowAd("defaultZone");
    }

    public static void ShowAd(string zone)
    {
        Debug.Log("UnityAds: showing " + zone);
    }
}
