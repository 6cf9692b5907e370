/*
 * On start, gives the shared AdMob controller singleton the Android interstitial unit ID, then
 * asks it to load an interstitial.
 */
using UnityEngine;
using SA.Pattern;

public class AdMobInit : MonoBehaviour 
{
	private const string MY_INTERSTITIAL_AD_UNIT_ID_ANDROID = "YOUR_ADMOB_ANDROID_INTERSTITIAL_UNIT_ID"; //Id Android Mod  
	private const string MY_INTERSTITIAL_AD_UNIT_ID_IOS = "YOUR_ADMOB_IOS_INTERSTITIAL_UNIT_ID";     //Id IOS Normal Ad.
	
	void Start()
	{
		// Runs before LoadInterstitialAd, so the controller already holds the unit ID when loading
		// begins.
		Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(MY_INTERSTITIAL_AD_UNIT_ID_ANDROID);
		LoadInterstitialAd();
	}
	
	void Update(){
		
	}
	
	public void LoadInterstitialAd(){ //Load 
		Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
	}
}
