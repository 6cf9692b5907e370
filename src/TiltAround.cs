/*
 * Tilts the object by the device accelerometer, easing each frame toward the starting rotation
 * offset by the sideways and forward tilt.
 */
using UnityEngine;

public class TiltAround : MonoBehaviour
{
    private Quaternion localRotation;
    private Quaternion initialRotation;
    public float speed = 1.0f;
    public float rotationSpeed = 0.5f;

    // Use this for initialization
    void Start () {
        localRotation = transform.rotation;
        initialRotation = localRotation;
    }
    // Update is called once per frame
    void Update () {
        float thisSpeed = Time.deltaTime * speed;
        // These lines change raw quaternion components, not angles, and the offset is scaled by
        // deltaTime times speed.
        localRotation.y = initialRotation.y + Input.acceleration.x * thisSpeed;
        localRotation.x = initialRotation.x + -Input.acceleration.y * thisSpeed;

        transform.rotation = Quaternion.Lerp(transform.rotation, localRotation, Time.deltaTime * rotationSpeed);
    }
}
