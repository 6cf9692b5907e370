using UnityEngine;

//Attach this script to the BikeShow gameObject in Menu Scene
public class ManageShowModel : MonoBehaviour {

	//Array of all choosable models
	public GameObject[] playerModels;

	// Use this for initialization
	void Start () {
		// Shows only the model whose array index equals the selected value; if none matches, every
		// model is hidden.
		CheckSelectedModel ();
	}

	//Show the selected model
	void CheckSelectedModel () {

		//Get the selected model
		int selectedModel = GameData.selectedModelValue;

		//Test all variations of the array
		for (int i=0; i < playerModels.Length; i++) {
			//If the value to check the actual position variations match (same position on the array and the same value)
			if(selectedModel == i) {
				//Activate that model
				playerModels[i].SetActive(true);
			} else {
				//Desactivate all the others
				playerModels[i].SetActive(false);
			}
		}
	}
}
