using UnityEngine;

/// <summary>
/// This is a custom script, it shows the current total number of cubes
/// </summary>
public class CubeCount : MonoBehaviour
{
	public TextMesh textMesh;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{		
		// Refreshed every frame, so changes to the total show without any notification.
		textMesh.text = GameState.totalCubes.ToString ();
	}
}
