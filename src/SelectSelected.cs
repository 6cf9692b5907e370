using UnityEngine;

//Script exclusive for The 'Select/Selected'
public class SelectSelected : MonoBehaviour {
	
	//Texts to manage select and selected button
	public GameObject[] selectObj;

	//Model state manager object
	public GameObject modelStateObj;
	//Model state script attached to the modelStateObj
	private PlayerModelState playerModelStateScript;
	
	// Use this for initialization
	void Start () {
		//Call for the function in order to the update goes one immediately after the menu changes
		Invoke ("CheckSelectedModel", GameData.garageInvokeDelay);
	}
	
	/// <summary>
	/// Re-checked on enable so the label follows a selection made while this object was hidden.
	/// </summary>
	void OnEnable() {
		Invoke ("CheckSelectedModel", GameData.garageInvokeDelay);
	}
	
	//Checkout what to show as state (Selectd||Select)
	void CheckSelectedModel () {
		
		playerModelStateScript = modelStateObj.GetComponent<PlayerModelState> ();
		
		// selectObj[0] is shown when not selected and selectObj[1] when selected; both entries
		// must exist.
		if (playerModelStateScript.modelValue == GameData.selectedModelValue) {
			selectObj[0].SetActive(false);
			selectObj[1].SetActive(true);
		} else {
			selectObj[1].SetActive(false);
			selectObj[0].SetActive(true);
		}
	}
}
