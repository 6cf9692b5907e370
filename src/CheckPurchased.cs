/*
 * Shows either the purchased or not-purchased button based on the saved preference named by
 * prefID, checking on Start and again when notified.
 */
using UnityEngine;

public class CheckPurchased : MonoBehaviour {
	public GameObject buttonNotPurchased;
	public GameObject buttonPurchased;
	public string prefID;
	
	void Awake () {				
		// Registers for the CheckButtonPurchased notification so the buttons refresh after a
		// purchase without reloading.
		NotificationCenter.DefaultCenter.AddObserver(this, "CheckButtonPurchased");		
	}
	
	void Start() {
		CheckButtonPurchased ();
	}
	
	public void CheckButtonPurchased () {
		
		// A missing preference defaults to 0, so the not-purchased button shows.
		if (PlayerPrefs.GetInt(prefID,0) == 1){
			buttonPurchased.SetActive(true);
			buttonNotPurchased.SetActive(false);
		}else{
			buttonPurchased.SetActive(false);
			buttonNotPurchased.SetActive(true);
		}
	}
}
