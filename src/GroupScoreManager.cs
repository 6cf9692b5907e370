/*
 * Spawns one cubePrefab at each spawn point's position and rotation. It then destroys its own
 * GameObject, so spawning happens once.
 */
using UnityEngine;

public class GroupScoreManager : MonoBehaviour {

	public  Transform[] cubeTransform;
	public  GameObject cubePrefab;
	private GameObject mainCamera;

	// Use this for initialization
	void Start () {
		if(!mainCamera){
			mainCamera = GameObject.FindWithTag("MainCamera").gameObject;	
		}
		SpawnCubes();
	}

	private void SpawnCubes(){
		for(int i=0; i<cubeTransform.Length; i++){
			Instantiate(
				cubePrefab,
				cubeTransform[i].position,
				cubeTransform[i].rotation
			);
		}
		Destroy(this.gameObject);
	}
}
