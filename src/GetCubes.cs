using UnityEngine;

/// <summary>
/// This script gets the number setted in the inspector and then just adds the credits with the number setted
/// </summary>
public class GetCubes : MonoBehaviour
{
	public int addCubes;

	// Use this for initialization
	void Start ()
	{
		// Credits are added every time this object starts, so loading the scene again adds them
		// again.
		MineGameDataManager.AddCredits (addCubes);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
