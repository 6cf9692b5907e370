/*
 * Prints the left and right x edges of this renderer's world bounds once at startup.
 */
using System;
using UnityEngine;

[Serializable]
public class BoundsTest : MonoBehaviour
{
    public virtual void Start()
    {
        print(GetComponent<Renderer>().bounds.min.x);
        print(GetComponent<Renderer>().bounds.max.x);
    }

    public virtual void Update()
    {
    }
}
