using UnityEngine;

/// <summary>
/// Copies the platform colour onto the limit object, forced to full opacity.
/// </summary>
public class FieldLimitColor : MonoBehaviour {

	//Public GameObject with all platforms
	public GameObject platformObj;
	
	// Use this for initialization
	void Start () {
		//Changes the limit platform's color to look like the last spawned platform color
		GetComponent<Renderer>().material.color = platformObj.GetComponent<Renderer>().material.color;

		//We're gonna max the alpha because there's times when the limit color doesn't change, so it keeps the alfa 150, and we don't want that!
		Color color = GetComponent<Renderer>().material.color;
		// Alpha is forced to 1 so a translucent source colour never carries over.
		color.a = 1;
		GetComponent<Renderer>().material.color = color;

		//Invokes the ColorCheck function
		Invoke ("ColorCheck", 0.5f);
	}

	//Applies the platform's color again after a short delay
	void ColorCheck () {
		//Changes the limit platform's color to look like the last spawned platform color
		GetComponent<Renderer>().material.color = platformObj.GetComponent<Renderer>().material.color;

		//We're gonna max the alpha because there's times when the limit color doesn't change, so it keeps the alfa 150, and we don't want that!
		Color color = GetComponent<Renderer>().material.color;
		// Run again half a second later so a colour assigned to the platform after Start is picked
		// up too.
		color.a = 1;
		GetComponent<Renderer>().material.color = color;
	}
}
