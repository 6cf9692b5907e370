using UnityEngine;

public class TipsAndRateManager : MonoBehaviour {

	//Game Version Code
	public int versionCode;
	/// <summary>
	/// Tracks the rate prompt: it shows only for a player whose saved VersionCode matches this
	/// build and who has not rated or refused.
	/// </summary>
	public GameObject rateWarning;
	public GameObject[] tipsWarning;

	public string androidURL;
	public string iOSURL;

	//Check wether the kiddo already played the game to avoid some bugs
	private bool canShow;
	private int alreadyRated;


	//Amount of game rounds (should be more than 0)
	private int rateCount;

	//The amount of rounds the kiddo should play before his game rates for him.
	public int maxRateCount = 8;
	
	/// <summary>
	/// canShow is false on a first run of this version; the saved VersionCode is read here, not
	/// written.
	/// </summary>
	void Awake () {

		//Checks wether the kiddo already played this game version or if it's the first time he's playing this game.
		if (PlayerPrefs.GetInt ("VersionCode", 0) != versionCode) {
			canShow = false;
		} else {
			canShow = true;
		}

		//Already Rated future.
		alreadyRated = PlayerPrefs.GetInt ("AlreadyRated", 0);
	}
	// Use this for initialization
	void Start () {

	// Each Start while eligible counts as one round, so RateCount grows by one per scene load.
	Debug.Log ("canShow: " + canShow);
	Debug.Log ("alreadyRated: " + alreadyRated);

	//RATE
	//Just the player start the game play, the game show the rating windows.
	if (canShow==true && alreadyRated==0) {

			//Get the current Rate Count
			rateCount = PlayerPrefs.GetInt ("RateCount");
				
			//Increase the amount by 1
			rateCount = rateCount + 1;
				
			//Save the changes
			PlayerPrefs.SetInt ("RateCount", rateCount);

		// With maxRateCount 8, the window opens on the eighth eligible start and on every later
		// one until the player rates, refuses or picks Later.
		Debug.Log ("rateCount: " + rateCount);
			
			//Checks if the rateCount is equals or greater than maxRatingCount
			if (rateCount >= maxRateCount && InternetManager.isInternetAvailable1 == true) {
				//Open the rate Window
				rateWarning.SendMessage("Open");
			}
		}
	}
	
	//Opens the store page to rate the game
	public void Rate () {

		// Without either internet flag nothing happens and AlreadyRated stays 0, so the player can
		// be asked again.
		if (InternetManager.isInternetAvailable1 == true) {
			Application.OpenURL (androidURL); 

			//This will keep the player from seeing the rate option again
			PlayerPrefs.SetInt ("AlreadyRated", 1);
		} else if (InternetManager.isInternetAvailable2 == true) {
			
			Application.OpenURL (androidURL); 
			
			
			//This will keep the player from seeing the rate option again
			PlayerPrefs.SetInt ("AlreadyRated", 1);
			
		} 
	}

	/// <summary>
	/// Resetting to 0 restarts the countdown to the next prompt.
	/// </summary>
	public void RateLater () {
		//This will give a new chance to see the rate option again
		PlayerPrefs.SetInt ("RateCount", 0);
	}

	public void NotRate () {
		PlayerPrefs.SetInt ("AlreadyRated", 1);
	}

	void Update () {
	
	}
}
