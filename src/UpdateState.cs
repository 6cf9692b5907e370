using UnityEngine;
using System.Collections;

//Attach this script to the script in wich the action can be executed
//Like in this example:
//*MenuScene/PlayerModelState_XXX
//*GameScene/PlayerModelState_XXX
public class UpdateState : MonoBehaviour {

	//GameObject to be desactivaded/activated
	public GameObject playerModelsObj;
	
	//Get the SelectedModel script
	public SelectedModel selectModelScript;

	//Refreshes the model that is showing now
	public void UpdateModelsState () {

		//We gonna inactivate the model that is showing now only to re-activate it and keep the changes up-to-date.
		playerModelsObj = selectModelScript.optionsOBJ [selectModelScript.optionIndex];
			// Switching off and on again fires OnDisable and OnEnable on the shown option, so its
			// scripts reload their state.
			playerModelsObj.SetActive(false);
			// The coroutine wait does not delay this method; the object is re-enabled in the same
			// frame.
			StartCoroutine(JustWait());
			playerModelsObj.SetActive(true);
	}

	/// <summary>
	/// Only waits and changes nothing.
	/// </summary>
	IEnumerator JustWait() {
		//Waits for 0.05 seconds
		yield return new WaitForSeconds(0.05f);
	}
}
