/*
 * Each platform finds its 25 child cubes, removes one at random as a gap, and gives the rest one
 * copied material in the manager's current colour. While the platform is more than 5 units above
 * the player, that material switches to a faint transparent shader, and it switches back when the
 * platform is no longer that high. The first player contact advances the floor count, spawns the
 * next platform, and records the colour, respawn point and camera target.
 */
using UnityEngine;

public class PlatformController : MonoBehaviour
{
	Transform t;
	Transform playerT;

	bool isHigher = false;
	Material platformMaterial;
	Color platformColor;

	public bool isTriggered;
	/// <summary>
	/// Filled in Awake from children named Cube1 to Cube25, and one entry is destroyed in Start, so
	/// the loops below skip empty entries.
	/// </summary>
	public GameObject[] cubes = new GameObject[25];

	void Awake ()
	{
		FillPlatformArray ();
	}

	
	void Start ()
	{
		t = transform;
		playerT = GameObject.Find ("Player").transform;
		DestroyRandomCube ();
		SetPlatformColor ();
	}

	void Update ()
	{
		UpdateShader ();
	}


	void DestroyRandomCube ()
	{
		Destroy (cubes [Random.Range (0, cubes.Length)]);
	}
	
	void SetPlatformColor ()
	{
		// Falls back to cube 1 when cube 0 is the destroyed one. Only one cube is ever destroyed,
		// so one of the two remains.
		if (cubes [0]) {
			platformMaterial = new Material (cubes [0].GetComponent<Renderer> ().material);
		} else {
			platformMaterial = new Material (cubes [1].GetComponent<Renderer> ().material);
		}

		platformMaterial.color = PlatformManager.instance.platformColorArray [PlatformManager.instance.platformColorNumber];
		// Kept so the opaque colour can be restored after the transparent phase overwrites the
		// material colour.
		platformColor = platformMaterial.color;
		
		for (int i = 0; i < cubes.Length; i++) {
			if (cubes [i]) {
				cubes [i].GetComponent<Renderer> ().material = platformMaterial;
			}
		}
	}
	
	void UpdateShader ()
	{	
		// isHigher makes each shader swap happen once per crossing instead of every frame.
		if (!isHigher) {
			if (isHigherThanPlayer ()) {
				isHigher = true;
				
				platformMaterial.shader = Shader.Find ("Transparent/Diffuse");
				platformMaterial.color = new Color (1, 1, 1, 0.1f);
				foreach (GameObject go in cubes) {
					if (go) {
						go.GetComponent<Renderer> ().material = platformMaterial;
					}
				}
			}
		} else if (!isHigherThanPlayer ()) {
			isHigher = false;
			
			platformMaterial.shader = Shader.Find ("Diffuse");
			platformMaterial.color = platformColor;
			foreach (GameObject go in cubes) {
				if (go) {
					go.GetComponent<Renderer> ().material = platformMaterial;
				}
			}
		}
	}
	
	bool isHigherThanPlayer ()
	{
		// With the player at y 6 the threshold is 11, so a platform at 12 counts as higher and one
		// at 10 does not.
		return t.position.y > playerT.position.y + 5;
	}

	void FillPlatformArray ()
	{
		for (int i = 0; i < cubes.Length; i++) {
			cubes [i] = transform.Find ("Cube" + (i + 1)).gameObject;
		}
	}


	void OnTriggerEnter (Collider col)
	{
		// isTriggered keeps repeated contacts from counting the same floor twice or spawning extra
		// platforms.
		if (col.name == "Player" && !isTriggered) {
			IncreasePlatformCounter ();
			PlatformManager.instance.CreatePlatform ();
			GetCurrentPlatformColor ();
			// Platform points are added only while the camera is marked ready.
			if (CameraController.instance.isCameraReady) {
				ScoreManager.instance.AddScore (PlatformManager.instance.platformPoint);
			}
			// The respawn point sits on top of the platform. For example, a centre at y 0, a
			// platform height of 1 and a player height of 2 give 0 + 0.5 + 1 = 1.5.
			PlayerController.instance.SetRespawnPoint (new Vector3 (t.position.x, 
			                                                        t.position.y + (t.localScale.y / 2) + (playerT.localScale.y / 2), 
			                                                        t.position.z));
			// The camera keeps its own x and z, and it will ease to this platform's y when the
			// player respawns.
			CameraController.instance.CameraTargetPosition (new Vector3 (Camera.main.transform.position.x, 
			                                                             t.position.y, 
			                                                             Camera.main.transform.position.z));
			isTriggered = true;
		}
	}

	void IncreasePlatformCounter ()
	{
		PlatformManager.instance.triggeredPlatformCount++;
		ScoreManager.instance.RefreshPlatformLabel ();
		// Every tenth floor adds a bonus of the floor count times 10, so floor 20 gives 200.
		if (PlatformManager.instance.triggeredPlatformCount % 10 == 0) {
			ScoreManager.instance.AddScore (ScoreManager.instance.CalculateBonusScore ());
		}
	}

	void GetCurrentPlatformColor ()
	{
		if (cubes [0]) {
			// Stored with full alpha; the pause menu copies only its red, green and blue.
			PlatformManager.instance.currentPlatformColor = new Color (cubes [0].GetComponent<Renderer> ().material.color.r,
		                                                             cubes [0].GetComponent<Renderer> ().material.color.g,
		                                                             cubes [0].GetComponent<Renderer> ().material.color.b, 1);
		} else {
			PlatformManager.instance.currentPlatformColor = new Color (cubes [1].GetComponent<Renderer> ().material.color.r,
			                                                             cubes [1].GetComponent<Renderer> ().material.color.g,
			                                                             cubes [1].GetComponent<Renderer> ().material.color.b, 1);
		}
	}
}
