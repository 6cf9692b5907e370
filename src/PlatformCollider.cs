/*
 * Takes one life from a Cube- or Enemy-tagged object that enters or leaves this trigger. Once
 * collided is set, later contacts do nothing, and this class never clears the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class PlatformCollider : MonoBehaviour
{
    public bool collided;

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Cube" ||
            hit.gameObject.tag == "Enemy")
            if (!collided)
            {
                collided = true;
                hit.gameObject.SendMessage("LoseLife");
            }
    }

    /// <summary>
    /// Exit uses the same flag as entry, so the two events together still cost only one life.
    /// </summary>
    public virtual void OnTriggerExit(Collider hit)
    {
        if (hit.gameObject.tag == "Cube" ||
            hit.gameObject.tag == "Enemy")
            if (!collided)
            {
                collided = true;
                hit.gameObject.SendMessage("LoseLife");
            }
    }
}
