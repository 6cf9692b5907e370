/*
 * A tumbling pickup that, on contact with a Cube-tagged object, sends it AddLife and removes its
 * own root object with everything under it.
 */
using System;
using UnityEngine;

[Serializable]
public class PickupLife : MonoBehaviour
{
    public float rotatioSpeed;

    public virtual void Update()
    {
        // Combines local x spin with world z spin.
        transform.Rotate(Vector3.right*Time.deltaTime*rotatioSpeed);
        transform.Rotate(Vector3.back*Time.deltaTime*rotatioSpeed, Space.World);
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Cube")
        {
            hit.gameObject.SendMessage("AddLife");
            Destroy(gameObject.transform.root.gameObject);
        }
    }
}
