using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PickupManager : MonoBehaviour
{
	public static PickupManager instance;
	public GameObject pickupPrefab;

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// Puts a pickup just above one of the floor's cubes still standing.
	/// </summary>
	public IEnumerator CreatePickup (GameObject platform)
	{
		// Waits a frame, so the new floor's Start has removed its gap cube.
		yield return null;

		List<GameObject> standingCubes = new List<GameObject> ();
		foreach (GameObject cube in platform.GetComponent<PlatformController> ().cubes) {
			if (cube) {
				standingCubes.Add (cube);
			}
		}

		Transform cubeT = standingCubes [Random.Range (0, standingCubes.Count)].transform;
		Instantiate (pickupPrefab, cubeT.position + Vector3.up * cubeT.lossyScale.y, Quaternion.identity);
	}
}
