/*
 * A pickup that tumbles in place. When a Cube-tagged object enters its trigger, it sends that
 * object LoseLife and destroys its own whole top-level hierarchy.
 */
using System;
using UnityEngine;

[Serializable]
public class PickupBomb : MonoBehaviour
{
    public float rotatioSpeed;

    public virtual void Update()
    {
        // Turns on its local x axis and world z together to give the tumble.
        transform.Rotate(Vector3.right*Time.deltaTime*rotatioSpeed);
        transform.Rotate(Vector3.back*Time.deltaTime*rotatioSpeed, Space.World);
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Cube")
        {
            hit.gameObject.SendMessage("LoseLife");
            Destroy(gameObject.transform.root.gameObject);
        }
    }
}
