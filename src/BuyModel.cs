using UnityEngine;

//Attach this script only in the Buy Button
public class BuyModel : MonoBehaviour {

	//Model state manager object
	public GameObject modelStateObj;
	//Model state script attached to the modelStateObj
	private PlayerModelState playerModelStateScript;
	//CubesWarning gameobejct attached to the modelStateObj
	public GameObject cubesWarning;

	// Use this for initialization
	void Start () {
	
	}
	
	//Called when the button is clicked
	public void Clicked () {
		// Only checks the price here; deducting cubes and unlocking happen in
		// PlayerModelState.BuyModel.
		playerModelStateScript = modelStateObj.GetComponent<PlayerModelState>();

		//Check if the player has enough cubes
		if (CubesManager.gameCubes >= playerModelStateScript.modelPrice) {
			//Call the 'BuyModel' function on the playerModelStateScript to execute what should be done
			modelStateObj.SendMessage("BuyModel");
		} else {
			//Call the WarningScalesUp function on the CubesNoEnough windown warning gameObject
			cubesWarning.SendMessage("ShowHide", true);
		}
	}
}
