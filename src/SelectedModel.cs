using UnityEngine;

/// <summary>
/// Keeps exactly one option active, cycling through the array.
/// </summary>
public class SelectedModel : MonoBehaviour {

	//Array of gameObjects
	public GameObject[] optionsOBJ;

	//Index of game options
	public int optionIndex;

	// Use this for initialization
	void Start () {
		// The first option is the starting one, but nothing is activated until CheckOption runs.
		optionIndex = 0;
	}
	
	public void CheckOption () {
		//For to Run each option
		for (int i=0; i < optionsOBJ.Length; i++) {
			//If the value to check the actual position variations match (same position on the array and the same value)
			if (i == optionIndex) {
				//Activate the model
				optionsOBJ[i].SetActive(true);
			} else {
				//Desactivate all the others
				optionsOBJ[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Steps wrap around: from the last, +1 goes to 0; from 0, -1 goes to the last. A step larger
	/// than 1 that overshoots wraps to the ends, not by the remainder.
	/// </summary>
	public void SumOption (int addValue) {
	
	//Add or decrease the value using the input
	optionIndex += addValue;

	//Checks the index position
	if (optionIndex > (optionsOBJ.Length - 1)) {
		optionIndex = 0;
		} else if (optionIndex < 0) {
		optionIndex = optionsOBJ.Length - 1;
		}

	//Activate or Desactivate GO
	CheckOption ();
	}
}
