using UnityEngine;

public class AIPlatformStart : MonoBehaviour {

    private bool collided; // platform movements status
    public Transform[] enemyTargets; // available targets

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// it could be colliding with the enemy but other trigger. This help to change randoms enemy's targets
	void OnTriggerEnter(Collider hit) { // if the element that are colliding with the platform at this moment are a enemy
		// Entering or leaving the trigger gives an enemy a new random target; enemyTargets must
		// not be empty, since the int Range excludes its maximum and index 0 would fail.
		if(hit.gameObject.tag == "Enemy"){
			hit.gameObject.SendMessage("SetTarget",enemyTargets[Random.Range(0,enemyTargets.Length)]); // change to a random target
		}
	}
	void OnTriggerExit(Collider hit) { // if the enemy left the platform after come thought it
		if(hit.gameObject.tag == "Enemy"){
			hit.gameObject.SendMessage("SetTarget",enemyTargets[Random.Range(0,enemyTargets.Length)]); // change to a random target
		}
	}
}
