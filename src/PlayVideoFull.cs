/*
 * On click, shows a rewarded ad and refills hearts to full when connected and an ad is ready;
 * otherwise it shows the "not ready" or "no internet" warning.
 */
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
        // Either connectivity flag counts as online; the first one is checked first.
        if (InternetManager.isInternetAvailable1)
        {
            if (UnityAdsHelper.IsReady())
            {
                UnityAdsHelper.ShowAd("rewardedVideoZone");
                // Hearts are refilled right after ShowAd is called; nothing here waits for the
                // video to finish.
                HeartsManager.currentHearts = HeartsManager.heartsCapacity;
                // Saving the refilled count keeps it if the app is closed.
                PlayerPrefs.SetInt("HeartsAmount", HeartsManager.currentHearts);
                PlayerPrefs.Save();
                // Closes the out-of-hearts warning once the reward is given.
                warningObj.SendMessage("ShowHide", false);
            }
            else
            {
                // In this branch the out-of-hearts warning stays open under the "not ready"
                // message.
                videoNotReadyWarning.SendMessage("ShowHide", true);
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
                warningObj.SendMessage("ShowHide", false);
            }
            else
            {
                // Here the out-of-hearts warning is closed before the "not ready" message opens.
                warningObj.SendMessage("ShowHide", false);
                videoNotReadyWarning.SendMessage("ShowHide", true);
            }
        }
        else
        {
            // With no connection, the hearts warning is replaced by the internet warning.
            warningObj.SendMessage("ShowHide", false);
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
