/*
 * Spawns platforms one below another and keeps the count alive near a limit. Each new platform is
 * placed platformOffset.y below the last entry in platformList, so the list must already hold one
 * platform before the first call, and a pickup coroutine starts for it. The difficulty first
 * changes on the sixth spawn and then every fifth, because the counter resets to 1. Each change
 * raises platform points, moves to the next colour and narrows the gap.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformManager : MonoBehaviour
{
	public static PlatformManager instance;
	public GameObject platformPrefab;
	public Vector3 platformOffset = new Vector3 (0, 30, 0);

	public int maxPlatforms;
	public int createdPlatformCount;
	public int platformPoint;
	public int triggeredPlatformCount;
	public int platformColorNumber;
	public List<GameObject> platformList = new List<GameObject> ();

	public Color currentPlatformColor;
	public Color[] platformColorArray = new Color[0];


	void Awake ()
	{
		instance = this;
		currentPlatformColor = GetCurrentPlatformColorInPlatformColorArray ();
	}

	void Update ()
	{
		DestroyLeftoverPlatform ();
	}


	void DestroyLeftoverPlatform ()
	{
		// Removes only the oldest platform, one per frame, so a larger excess drains over several
		// frames.
		if (platformList.Count > maxPlatforms) {
			DestroyPlatform (platformList [0]);
		}
	}

	public void CreatePlatform ()
	{
		IncreaseCreatedPlatformCount ();
		GameObject go = Instantiate (platformPrefab, 
		                             new Vector3 (platformOffset.x, platformList [platformList.Count - 1].transform.position.y - platformOffset.y, platformOffset.z),
		                             Quaternion.identity) as GameObject;
		AddPlatformToList (go);

		StartCoroutine (PickupManager.instance.CreatePickup (platformList [platformList.Count - 1]));
	}

	public void DestroyPlatform (GameObject go)
	{
		platformList.Remove (go);
		Destroy (go);
	}

	void AddPlatformToList (GameObject go)
	{
		platformList.Add (go);
	}

	void IncreaseCreatedPlatformCount ()
	{
		createdPlatformCount++;
		if (createdPlatformCount >= 6) {
			ChangePlatformFeatures (10, new Vector3 (platformOffset.x, 0.5f, platformOffset.z));
		}
	}

	void ChangePlatformFeatures (int point, Vector3 offset)
	{
		createdPlatformCount = 1;
		platformPoint += point;

		platformColorNumber++;
		// Wraps around, so the colours repeat in order.
		if (platformColorNumber == platformColorArray.Length) {
			platformColorNumber = 0;
		}

		platformPrefab.GetComponent<Renderer> ().material.color = platformColorArray [platformColorNumber];

		// The gap shrinks by 0.5 per change while it is above 13. From 30 it takes 34 changes to
		// reach exactly 13 and stop.
		if (platformOffset.y > 13) {
			platformOffset -= offset;
		}
	}

	public Color GetCurrentPlatformColorInPlatformColorArray ()
	{
		// Alpha is forced to 1 whatever the array entry holds.
		return new Color (platformColorArray [platformColorNumber].r,
		                  platformColorArray [platformColorNumber].g,
		                  platformColorArray [platformColorNumber].b, 1);
	}
}
