using UnityEngine;

public class PlayVideoFull : MonoBehaviour {
    public GameObject warningObj;
    public GameObject internetWarning;
    public GameObject videoNotReadyWarning;

    public void Clicked()
    {
        PlayVideo();
    }

    private void PlayVideo()
    {
        // Either availability flag allows playback. The branches differ only in closing warningObj
        // when the video is not ready.
        if (InternetManager.isInternetAvailable1)
        {
            if (UnityAdsHelper.IsReady())
            {
                UnityAdsHelper.ShowAd("rewardedVideoZone");
                // Hearts refill to capacity as soon as the ad is requested, without waiting for it
                // to finish.
                HeartsManager.currentHearts = HeartsManager.heartsCapacity;
                PlayerPrefs.SetInt("HeartsAmount", HeartsManager.currentHearts);
                PlayerPrefs.Save();
                warningObj.SendMessage("ScaleDown");
            }
            else
            {
                videoNotReadyWarning.SendMessage("ScaleUp");
            }
        }
        else if (InternetManager.isInternetAvailable2)
        {
            if (UnityAdsHelper.IsReady())
            {
                UnityAdsHelper.ShowAd("rewardedVideoZone");
                HeartsManager.currentHearts = HeartsManager.heartsCapacity;
                PlayerPrefs.SetInt("HeartsAmount", HeartsManager.currentHearts);
                PlayerPrefs.Save();
                warningObj.SendMessage("ScaleDown");
            }
            else
            {
                warningObj.SendMessage("ScaleDown");
                videoNotReadyWarning.SendMessage("ScaleUp");
            }
        }
        else
        {
            // With no connection, the hearts warning closes before the internet warning opens.
            warningObj.SendMessage("ScaleDown");
            internetWarning.SendMessage("ScaleUp");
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
