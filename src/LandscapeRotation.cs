using UnityEngine;

public class LandscapeRotation : MonoBehaviour {

	public float rotationSpeed;

	void Start(){
		// Range(0, 2) with ints returns 0 or 1, so the spin direction is a coin flip.
		if(Random.Range(0, 2) == 0)
			rotationSpeed *= -1;
	}

	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.forward * Time.deltaTime * rotationSpeed);	
	}
}
