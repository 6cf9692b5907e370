using UnityEngine;

public class AdColonyInit : MonoBehaviour {

	bool isInit;
	
	public string androidAppID = "YOUR_ADCOLONY_APP_ID"; // AndroidResources->AdColony->App ID -> Android
	public string iOSAppID 	 = "YOUR_ADCOLONY_APP_ID";	// iOSResources->AdColony->App ID -> iOS

	public string androidVersion = "1.0.0.0";			// Only Change it if you want to have a differente Ad Version
	public string iOSVersion 	 = "1.0.0.0";			// Only Change it if you want to have a differente Ad Version

	public string androidVideoZone1 = "YOUR_ADCOLONY_ZONE_ID";	// AdMob->AndroidResources->AdColony->Setup->Android
	public string iOSVideoZone1  	= "YOUR_ADCOLONY_ZONE_ID";	// AdMob->iOSResources->AdColony->Setup->iOS


	// Use this for initialization
	void Awake () {
		// Kept across scene loads so the callback stays registered.
		DontDestroyOnLoad(gameObject);
	}
	void Start(){
		Initialize();
	}

	void Update(){

	}

	public void Initialize()
	{
		// The finish callback is set before Configure so it is in place for the first video. Only
		// the Android version, app ID and zone are passed.
		AdColony.OnVideoFinished = OnVideoFinished;		// AdColony Action When the Ad Finish
		AdColony.Configure(androidVersion, androidAppID, new string[]{androidVideoZone1});

		isInit = true;
	}                      
			                         								
	private void OnVideoFinished(bool ad_was_shown)					
	{
	}                        
}
