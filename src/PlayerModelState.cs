using UnityEngine;

//Attach the script to the empty gameObject that holds a inactive primitive Cube with any type of collider
public class PlayerModelState : MonoBehaviour {

	//The playerPrefs Key
	public string modelID;
	//The playerPrefs default value
	public int defaultValue;
	//The model's value essa variable define wich model we gonna get from the ManageShowModel.cs
	public int modelValue;
	//The model's price
	public int modelPrice;

	//Th modelState.0 = Locked, 1 = Unlocked
	public int modelState;

	/// <summary>
	/// Holds one model's saved lock state, keyed by modelID in PlayerPrefs.
	/// </summary>
	public GameObject buyedWarning;

	//Object to update the state of the models in Garage scene
	public GameObject updateStateObj;

	// Use this for initialization
	void Awake () {

		//Loads the saved state for this specific model
		CheckModelState ();
	}

	
	void Start () {
	
	}

	/// <summary>
	/// Reloaded on every enable so a purchase made elsewhere is seen when the object comes back.
	/// </summary>
	void OnEnable () {

		//Loads the saved state for this specific model
		CheckModelState ();
	}

	//Loads the saved state of this model
	public void CheckModelState () {

		//PLayer Pref gets te saved state of the Playermodel.
		modelState = PlayerPrefs.GetInt (modelID, defaultValue);
	}

	//Give the player the access to the model
	public void BuyModel () {
		
		//Reduce the cubes from the player wallet
		MineGameDataManager.AddCredits (-modelPrice);

		//The modelState = 1 (Unlocked)
		PlayerPrefs.SetInt (modelID, 1);
		// Saved at once so the unlock survives even if the app is closed before a normal save.
		PlayerPrefs.Save ();

		//Activate Buyed window
		buyedWarning.SendMessage("ShowHide", true);
		
		//Update current models state
		updateStateObj.SendMessage ("UpdateModelsState");

	}
}
