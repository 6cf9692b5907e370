using UnityEngine;

/// <summary>
/// This is a custom script that deletes a string of the current player preferences with the ID setted in the inspector
/// </summary>
public class DeleteHasKey : MonoBehaviour
{
	public string keyID;

	// Use this for initialization
	void Start ()
	{
		// Runs once each time this object starts, removing the key named in the inspector.
		PlayerPrefs.DeleteKey (keyID);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
