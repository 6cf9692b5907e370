/*
 * Keeps two static connectivity flags current by requesting two web pages and treating any WWW
 * error as offline. Only one tagged instance persists across scene loads.
 */
using UnityEngine;
using System.Collections;

public class InternetManager : MonoBehaviour {
	public static bool isInternetAvailable1 = false;
	public static bool isInternetAvailable2;


	/// <summary>
	/// Starts new checks of both sites on every frame except in the SurvivalEasy scene, where the
	/// flags keep their last values.
	/// </summary>
	void Update(){
		if(Application.loadedLevelName != "SurvivalEasy"){
			// New requests start every frame, so several can overlap and finish in any order.
			// Whichever finishes last sets the flag.
			StartCoroutine(CheckInternetConnection1());
			StartCoroutine(CheckInternetConnection2());
		}
	}

	IEnumerator CheckInternetConnection1(){
	   WWW www = new WWW("http://www.example.com");
	    yield return www;
 
	    // The flag keeps its previous value until this request finishes.
	    if (www.error != null) {
	        isInternetAvailable1 = false;
	        yield break;
	    } else {
	        isInternetAvailable1 = true;
	        yield break;
	    }
	}

	IEnumerator CheckInternetConnection2(){
	   WWW www = new WWW("http://www.studio-site.example");
	    yield return www;
 
	    if (www.error != null) {
	        isInternetAvailable2 = false;
	        yield break;
	    } else {
	        isInternetAvailable2 = true;
	        yield break;
	    }
	}

	void Awake(){
		
		// The first object found with the InternetManager tag is kept, and any other instance
		// destroys itself.
		if(GameObject.FindGameObjectWithTag("InternetManager").transform.gameObject != this.gameObject){
			Destroy(gameObject);
		}else{
			DontDestroyOnLoad(gameObject);
		}
	}
}
