/*
 * Awards points, plays a shared sound and spawns particles when the player enters this pickup,
 * then destroys it. A pickup that leaves the view while above the player is also removed.
 */
using UnityEngine;

public class PickupController : MonoBehaviour
{
	public GameObject pickupParticleGO;
	Transform t;
	Transform playerT;
	AudioSource pickupAudioSource;
	public int pickupPoint = 20;

	
	void Start ()
	{
		t = transform;
		playerT = GameObject.Find ("Player").GetComponent<Transform> ();
		pickupAudioSource = GameObject.Find ("PickupSound").GetComponent<AudioSource> ();
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.name == "Player") {
			ScoreManager.instance.AddScore (pickupPoint);
			ScoreManager.instance.AnimateScoreLabel ();
			pickupAudioSource.Play ();
			Instantiate (pickupParticleGO, t.position, Quaternion.identity);
			Destroy (this.gameObject);
		}
	}

	void OnBecameInvisible ()
	{
		if (t.position.y > playerT.position.y) {
			Destroy (this.gameObject);
		}
	}
}
