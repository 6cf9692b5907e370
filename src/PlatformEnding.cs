using UnityEngine;
using System.Collections;

public class PlatformEnding : MonoBehaviour {
	
	/// <summary>
	/// Set once so each platform asks the spawner for only one new platform, whichever check fires
	/// first.
	/// </summary>
	bool collided; // is long time that the platform didn't call a new platform and he still are above the player

	public GameObject platformSpawner; // platform spawner
	private GameObject playerObj; // the player below the platform

	// Use this for initialization
	void Start ()
    {
		if(!platformSpawner){ // to not lose the reference with the platform spawner
			platformSpawner = GameObject.FindGameObjectWithTag("PlatformPropsSpawner").gameObject;
		}
		// Requires an object tagged Cube in the scene when this platform starts.
		playerObj = GameObject.FindGameObjectWithTag("Cube").gameObject;
	}

    // Update is called once per frame
    void Update () {
		// The coroutine runs up to its yield at once, so the position check happens every frame.
		StartCoroutine (CheckPlayerPos()); // CheckPlayerPos, if he is below the platform and player are past he put him new points and respawn a new platform
	}

	IEnumerator CheckPlayerPos(){ // if the player pass throught the platform, a new platform is spawned
		if(playerObj.transform.position.z > gameObject.transform.position.z && !collided) {
			collided = true;
			platformSpawner.SendMessage("SpawnPlatform");
		}
		yield return null;
	}

	void OnTriggerEnter(Collider hit) { // if the player and the enemy intersect the platform
		// Either an enemy or the player touching the trigger can spawn the next platform.
		if(hit.gameObject.tag == "Enemy" || hit.gameObject.tag == "Cube") {
			if(!collided){//status is true and player are near the platform, then it make the player and the enemy points respawn and create new platform
				collided = true;
				platformSpawner.SendMessage("SpawnPlatform");
			}
		}
	}

	void OnTriggerExit(Collider hit) { // if the player and the enemy intersect but the platform end and they crash
		if(hit.gameObject.tag == "Enemy" || hit.gameObject.tag == "Cube") {
			if(!collided){//status is true and player are near the platform, then it make the player and the enemy points respawn and create new platform
				collided = true;
				platformSpawner.SendMessage("SpawnPlatform");
			}
		}
	}
}
