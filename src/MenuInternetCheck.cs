using UnityEngine;

//This script checks for internet, if it's On, everything is setted on
//If it's Off, something like unactive buttons will be shoUw
public class MenuInternetCheck : MonoBehaviour {

	//If the buttons were OFF, turn them on.
	//If the buttons were ON, turn them off
	public GameObject buttonOn;
	public GameObject buttonOff;

	//Here we changed the checker function from Invoke to InvokeRepeating. 
	//So, my plan is to check for the internet every 2 second to see the changes instantly.
	//The time should be great. Just need to be carefull 'bacause we checking for it every 2 seconds, that's
	//really fast.

	// Use this for initialization
	void Start () {
		// First check after 1 second, then every 2 seconds for as long as this object lives.
		InvokeRepeating("CheckPlayOffline", 1, 2);
	}
	
	//Checks the internet and updates the buttons
	void CheckPlayOffline () {

		Debug.Log("InternetManager.isInternetAvailable1: "+InternetManager.isInternetAvailable1);

		// Exactly one of the two buttons ends up active; the activeSelf checks skip redundant
		// SetActive calls.
		if (InternetManager.isInternetAvailable1 == true) {
			//internet exists
			
			//Activate ON button
			if (!buttonOn.activeSelf){
				buttonOn.SetActive(true);
			}
			//Desactivate OFF Button
			if (buttonOff.activeSelf){
				buttonOff.SetActive(false);
			}
		} else {
			//internet DOESN'T exist

			//Desactivate ON Button
			if (buttonOn.activeSelf){
				buttonOn.SetActive(false);
			}
			//Activate OFF button
			if (!buttonOff.activeSelf){
				buttonOff.SetActive(true);
			}
		}
	}

}
