/*
 * Logs to the console the name of every object whose collider enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class PlatformTrigger : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.position = transform.position + Vector3.zero;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        Debug.Log("Collider object" + hit.gameObject.name);
    }
}
