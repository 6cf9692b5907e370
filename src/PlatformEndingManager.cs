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
        if (hit.GetComponent<Collider>().gameObject.tag == "Platform")
            Destroy(hit.GetComponent<Collider>().gameObject);

        if (hit.GetComponent<Collider>().gameObject.layer == 10)
            Destroy(hit.GetComponent<Collider>().gameObject);
    }

    public virtual void OnTriggerExit(Collider hit)
    {
        if (hit.GetComponent<Collider>().gameObject.tag == "Platform")
            Destroy(hit.GetComponent<Collider>().gameObject);

        if (hit.GetComponent<Collider>().gameObject.layer == 10)
            Destroy(hit.GetComponent<Collider>().gameObject);
    }

    public virtual void Main()
    {
    }
}
