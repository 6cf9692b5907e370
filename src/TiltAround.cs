using UnityEngine;

/// <summary>
/// Rotates toward a tilt driven by the device accelerometer, eased over time.
/// </summary>
public class TiltAround : MonoBehaviour
{
    private Quaternion localRotation;
    private Quaternion initiallRotation;
    public float speed = 1.0f;
    public float rotationSpeed = 0.5f;

    // Use this for initialization
    void Start () {
        localRotation = transform.rotation;
        initiallRotation = localRotation;
    }
    // Update is called once per frame
    void Update () {
        float thisSpeed = Time.deltaTime * speed;
        // Tilting the device sideways offsets y and forward tilt offsets x, always from the
        // starting rotation.
        localRotation.y = initiallRotation.y + Input.acceleration.x * thisSpeed;
        localRotation.x = initiallRotation.x + -Input.acceleration.y * thisSpeed;

        // Lerp eases toward the target rotation instead of snapping to it.
        transform.rotation = Quaternion.Lerp(transform.rotation, localRotation, Time.deltaTime * rotationSpeed);
    }
}
