/*
 * Initializes billing on Awake, then two seconds after Start asks billing to check purchased items
 * unless the saved flag is already set.
 */
using UnityEngine;

public class CheckOwnedItems : MonoBehaviour {

	public CheckOwnedItems(){

	}

	void Awake() {
		MineBillingManager.init();
	}

	void Start () {
		Invoke ("CheckPurchasedItems", 2f);
	}

	private void CheckPurchasedItems(){

		if (PlayerPrefs.GetInt ("CheckedPurchasedItems", 0) != 1) {

			MineBillingManager.CheckPurchasedItems();
			// The flag persists, so later launches skip the check.
			PlayerPrefs.SetInt("CheckedPurchasedItems", 1);
		
		}
	}

}
