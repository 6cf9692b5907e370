/*
 * Destroys matching objects when their colliders enter or leave this trigger volume.
 */
using System;
using UnityEngine;

[Serializable]
public class PlatformEndingManager : MonoBehaviour
{
    public GameObject platformSpawner;

    public virtual void Start()
    {
    }

    /// <summary>
    /// Removes platforms, and any layer 10 object, that reach this trigger.
    /// </summary>
    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Platform")
            Destroy(hit.gameObject);

        if (hit.gameObject.layer == 10)
            Destroy(hit.gameObject);
    }

    /// <summary>
    /// Exit repeats the enter checks, so an object already overlapping when the trigger appeared is
    /// still removed as it leaves.
    /// </summary>
    public virtual void OnTriggerExit(Collider hit)
    {
        if (hit.gameObject.tag == "Platform")
            Destroy(hit.gameObject);

        if (hit.gameObject.layer == 10)
            Destroy(hit.gameObject);
    }
}
