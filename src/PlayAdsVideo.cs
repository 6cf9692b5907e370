using UnityEngine;

public class PlayAdsVideo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayVideo();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void PlayVideo()
    {
        if (UnityAdsHelper.IsReady())
        {
            // The integer Range excludes 5, so this picks the rewarded zone one time in five.
            if (Random.Range(0, 5) == 4)
            {
                UnityAdsHelper.ShowAd("rewardedVideoZone");
            }
            else
            {
                UnityAdsHelper.ShowAd();
            }
        }
        else if (InternetManager.isInternetAvailable1)
        {
            Invoke("PlayVideo", 1f);
        }
        else if (InternetManager.isInternetAvailable2)
        {
            Invoke("PlayVideo", 1f);
        }
    }
}
