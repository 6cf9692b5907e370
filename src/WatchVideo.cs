/*
 * When online and an ad is ready, shows a rewarded ad and adds videoReward credits; otherwise it
 * shows the matching warning.
 */
using UnityEngine;

public class WatchVideo : MonoBehaviour {
    public GameObject internetWarning;
    public GameObject videoNotReadyWarning;
    public int videoReward = 100;

    void Start()
    {

    }

    public void Clicked()
    {
        PlayVideo();
    }

    private void PlayVideo()
    {
        // Either connectivity flag counts as online, and both branches act the same.
        if (InternetManager.isInternetAvailable1)
        {
            if (UnityAdsHelper.IsReady())
            {
                UnityAdsHelper.ShowAd("rewardedVideoZone");
                // Credits are added right after ShowAd is called; nothing here waits for the video
                // to finish.
                MineGameDataManager.AddCredits(videoReward);
            }
            else
            {
                // Unlike PlayVideoFull, there is no other warning here to close first.
                videoNotReadyWarning.SendMessage("ShowHide", true);
            }   
        }
        else if (InternetManager.isInternetAvailable2)
        {
            if (UnityAdsHelper.IsReady())
            {
                UnityAdsHelper.ShowAd("rewardedVideoZone");
                MineGameDataManager.AddCredits(videoReward);
            }
            else
            {
                videoNotReadyWarning.SendMessage("ShowHide", true);
            }
        }
        else
        {
            // With neither flag set, only the internet warning opens and no ad is tried.
            internetWarning.SendMessage("ShowHide", true);
        }
    }

    void OnVideoStarted()
    {

    }

    void OnVideoFinished()
    {

    }

    void Initialize()
    {

    }
}
