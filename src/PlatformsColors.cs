using UnityEngine;

/// <summary>
/// Gives this object a random opaque colour once, at start.
/// </summary>
public class PlatformsColors : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		//Change the color to a random RGB color with full alpha
		GetComponent<Renderer>().material.color = new Color(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f),1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
