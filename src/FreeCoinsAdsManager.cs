using UnityEngine;

public class FreeCoinsAdsManager : MonoBehaviour {

	public int videoReward;
	public int socialReward;
	
	public string currentSocialURL; // Current social's link

	public GameObject videoWarningObj; // warning object in case of the download fall
	public GameObject internetWarning; // warning object in case of the internet fall
	

	public void PlayVideoCoins(int reward){ // Play video and rewards
		if(UnityAdsHelper.IsReady()){ // if the video is ready
			Debug.Log("Play Video");
			// Coins are added once the ad is ready, before it plays, so they do not wait for the
			// video to finish.
			MineGameDataManager.AddCredits(videoReward);
			UnityAdsHelper.ShowAd("rewardedVideoZone"); // Play
		}else{ // if the video is not ready
			videoWarningObj.SendMessage("Open");// show warning
			Debug.Log("Video not ready");
		}
	}

	public void NewSocialURL(string newURL){ // Create a new social URL
		currentSocialURL = newURL;
	}

	public void SocialCoins(string socialID){ // add coins in terms of the social media button
		
		if(InternetManager.isInternetAvailable1){ // if has conection and each 'socialID' it's diferente it will reward the player and open the link at the same time
			// The socialID key marks the reward as claimed, so each ID pays once on this path.
			if(PlayerPrefs.GetInt(socialID,0) == 0){ // if this link has not display before
				PlayerPrefs.SetInt(socialID,1);
				MineGameDataManager.AddCredits(socialReward);
			}
			Application.OpenURL(currentSocialURL);
		}else if(InternetManager.isInternetAvailable2){ // if the player don't have conection but in next tries he are going to have
			// This path records the same key, so each ID pays once here too.
			if(PlayerPrefs.GetInt(socialID,0) == 0){
				PlayerPrefs.SetInt(socialID,1);
				MineGameDataManager.AddCredits(socialReward);
			}
			Application.OpenURL(currentSocialURL); // open the social link
		}
		
	}

	public void ReloadHeartsVideo(){
		if(InternetManager.isInternetAvailable1){ // if has conection
			if(UnityAdsHelper.IsReady()){
				UnityAdsHelper.ShowAd("rewardedVideoZone"); // play
				// Hearts are refilled and saved when the ad starts, not when it ends; both
				// connection branches do the same.
				HeartsManager.currentHearts = HeartsManager.heartsCapacity; // Reload hearts
				PlayerPrefs.SetInt("HeartsAmount",HeartsManager.currentHearts);
				PlayerPrefs.Save();
			}else{ // if the video was not play
				videoWarningObj.SendMessage("Open"); // warning download
			}
		}else if(InternetManager.isInternetAvailable2){ // if not has conection
			if(UnityAdsHelper.IsReady()){
				UnityAdsHelper.ShowAd("rewardedVideoZone");
				HeartsManager.currentHearts = HeartsManager.heartsCapacity;
				PlayerPrefs.SetInt("HeartsAmount",HeartsManager.currentHearts);
				PlayerPrefs.Save();
			}else{
				videoWarningObj.SendMessage("Open");
			}
		}else{ // if doesn't have internet
			internetWarning.SendMessage("Open"); // warning internet
		}
	}
}
