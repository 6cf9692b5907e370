using UnityEngine;

/// <summary>
/// This is the light of the player. This light will decrease when the player dies. 
/// </summary>
public class PlayerLight : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GameState.gameOver) {
			// After game over the light fades 2 per second down to a floor of 0.2, so from 1 it
			// takes 0.4 seconds.
			if (gameObject.GetComponent<Light>().intensity > 0.2) {
				gameObject.GetComponent<Light>().intensity -= Time.deltaTime * 2f;
			} else {
				gameObject.GetComponent<Light>().intensity = 0.2f;
			}
		}
	}
}
