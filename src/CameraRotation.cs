/*
 * Saves the object's local Euler angles when it starts; Update has no code, so the camera does not
 * turn from here.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour {

    private Vector3 localRotation;
    private float speed = 1f;

    void Start () {
        localRotation = transform.localEulerAngles;
	}

    void Update ()
    {
    }
}
