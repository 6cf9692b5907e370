using UnityEngine;

public class GarageModelRotation : MonoBehaviour {
    public float rotationSpeed;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // rotationSpeed is degrees per second around the local up axis.
        transform.Rotate(Vector3.up * Time.deltaTime * rotationSpeed);
    }
}
