using UnityEngine;
using SA.Pattern;

public class ShowAdColonyAds : MonoBehaviour {

	public GameObject unityAdsVideo;			// Gameobject to Unity Ad in case AdColony hasn't loaded any content.
	public string mainMenuStartID = "MainMenu-Start";


	void Start() {
		PlayMainMenuStartVideo("YOUR_ADCOLONY_ZONE_ID");
	}

	public void PlayMainMenuStartVideo(string zoneID){
		// Without a ready AdColony video for this zone, the Unity Ads object is shown instead.
		if (AdColony.IsVideoAvailable(zoneID))
		{
			AdColony.ShowVideoAd(zoneID);
		}
		else
		{
			unityAdsVideo.SetActive(true);
		}
	}

	void Update(){

	}

}
