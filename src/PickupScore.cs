/*
 * A spinning pickup that adds cubeReward to the shared cube total when an object tagged Cube
 * enters its trigger, then destroys gameObjectToDestroy.
 */
using UnityEngine;

public class PickupScore : MonoBehaviour {

	public float rotatioSpeed;
	public int cubeReward;
	public GameObject visualReward1;
	public GameObject visualReward3;
	public GameObject gameObjectToDestroy;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.right * Time.deltaTime * rotatioSpeed);
		transform.Rotate(Vector3.back * Time.deltaTime * rotatioSpeed, Space.World);
	}

	void OnTriggerEnter(Collider hit){
		if(hit.gameObject.tag == "Cube"){


			// Only the in-memory total changes here. GameState writes it to PlayerPrefs when the
			// round ends.
			GameState.totalCubes += cubeReward;

			Destroy(gameObjectToDestroy);
		}
	}
}
