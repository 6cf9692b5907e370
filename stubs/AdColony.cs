// Stand-in for the AdColony ad service (not the SDK): logs what it is asked to show; a video is
// available only for a zone passed to Configure, and showing one reports it finished.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
    public static Action<bool> OnVideoFinished;
    static List<string> zones = new List<string>();

    public static void Configure(string appVersion, string appId, string[] zoneIds)
    {
        Debug.Log("AdColony: configured " + appId + " " + appVersion);
        zones.AddRange(zoneIds);
    }

    public static bool IsVideoAvailable(string zoneId)
    {
        return zones.Contains(zoneId);
    }

    public static void ShowVideoAd(string zoneId)
    {
        Debug.Log("AdColony: showing video " + zoneId);
        if (OnVideoFinished != null) OnVideoFinished(true);
    }
}
