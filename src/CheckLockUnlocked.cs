using UnityEngine;

//This script checks the state of the selected model in MENU
//Script exclusive for The 'LockedUnlocked' since the LockedUnlocked.cs uses a different struture
public class CheckLockUnlocked : MonoBehaviour {

	//Model state manager object
	public GameObject modelStateObj;
	//Model state script attached to the modelStateObj
	private PlayerModelState playerModelStateScript;

	//Texts to manage select and selected button
	public GameObject[] textsObj;

	// Use this for initialization
	void Start () {
		// Delayed so PlayerModelState has loaded its saved state before it is read.
		Invoke ("CheckModelState", GameData.garageInvokeDelay);
	}

	/// <summary>
	/// Runs again each time the object is re-enabled, so the label follows a purchase.
	/// </summary>
	void OnEnable() {
		Invoke ("CheckModelState", GameData.garageInvokeDelay);
	}

	//Checkout what to show as state (Locked/Unlocked)
	void CheckModelState () {

		playerModelStateScript = modelStateObj.GetComponent<PlayerModelState> ();

		// Any non-zero state counts as unlocked; textsObj needs at least two entries, locked at 0
		// and unlocked at 1.
		if (playerModelStateScript.modelState != 0) {
			//If the player already unlocked the model
			textsObj[0].SetActive(false);
			// The active text is switched after the other is hidden, so both are never shown
			// together.
			textsObj[1].SetActive(true);
		} else {
			textsObj[1].SetActive(false);
			textsObj[0].SetActive(true);
		}
	}
}
