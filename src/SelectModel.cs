using UnityEngine;

//Attach this script only in the Select Button
public class SelectModel : MonoBehaviour {
	
	//Model state manager object
	public GameObject modelStateObj;
	//Model state script attached to the modelStateObj
	private PlayerModelState playerModelStateScript;

	//Object to update the state of the models in Garage scene
	public GameObject updateStateObj;

	// Use this for initialization
	void Start () {
	
	}
	
	//Called when the button is clicked
	public void Clicked () {
		// The static value changes immediately; the PlayerPrefs copy is for later sessions.
		playerModelStateScript = modelStateObj.GetComponent<PlayerModelState>();
		GameData.selectedModelValue = playerModelStateScript.modelValue;

		//Save the value to the playerPrefs
		PlayerPrefs.SetInt ("SelectedModelValue", playerModelStateScript.modelValue);
		// Saved at once so the selection survives even if the app is killed.
		PlayerPrefs.Save ();

		//Update current models state
		updateStateObj.SendMessage ("UpdateModelsState");
	}
}
