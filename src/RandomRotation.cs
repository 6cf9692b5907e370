/*
 * Spins the object at two random speeds, one about its own x axis and one about the world's back
 * axis, each turning either way.
 */
using UnityEngine;

public class RandomRotation : MonoBehaviour {
    public float rotationSpeedMin;
    public float rotationSpeedMax;
    private float rotationSpeed1;
    private float rotationSpeed2;

    void Start () {
        // Each speed falls between rotationSpeedMin and rotationSpeedMax, in degrees per second;
        // with 10 and 30 one might be 22.
        rotationSpeed1 = Random.Range(rotationSpeedMin, rotationSpeedMax);
        rotationSpeed2 = Random.Range(rotationSpeedMin, rotationSpeedMax);

        // The integer Random.Range(0, 2) gives 0 or 1, so each speed is negated with an even
        // chance, reversing its spin.
        if (Random.Range(0, 2) == 1)
        {
            rotationSpeed1 *= -1;
        }
        if (Random.Range(0, 2) == 1)
        {
            rotationSpeed2 *= -1;
        }
    }

    void Update () {
        transform.Rotate(Vector3.right * Time.deltaTime * rotationSpeed1);
        // Space.World keeps this turn on the fixed world axis while the first turn follows the
        // object's own tilting x axis.
        transform.Rotate(Vector3.back * Time.deltaTime * rotationSpeed2, Space.World);
    }
}
