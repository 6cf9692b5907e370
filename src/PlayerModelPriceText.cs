using UnityEngine;

/// <summary>
/// Shows the model's price as plain text.
/// </summary>
public class PlayerModelPriceText : MonoBehaviour {
	
	//Model state manager object
	public GameObject modelStateObj;
	//Model state script attached to the modelStateObj
	private PlayerModelState playerModelStateScript;
	
	//Text Mesh
	public TextMesh textObj;


	// Use this for initialization
	void Start () {
		// Delayed so PlayerModelState has loaded before the price is read.
		Invoke ("CheckPrice", GameData.garageInvokeDelay);
	}
	
	void OnEnable() {
		Invoke ("CheckPrice", GameData.garageInvokeDelay);
	}

	//Shows the model's price

	void CheckPrice () {
		
		playerModelStateScript = modelStateObj.GetComponent<PlayerModelState> ();
		
		// Concatenating with an empty string turns the integer into its text.
		textObj.text = "" + playerModelStateScript.modelPrice;
	}
}
