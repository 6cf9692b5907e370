/*
 * Tilts the object toward its direction of travel. Update stores the position, and LateUpdate,
 * which Unity runs after every Update of the frame, compares the current position against it.
 * Horizontal motion sets the yaw to ±40 degrees, vertical motion sets the pitch to ±40, and no
 * motion snaps each back to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class CubeRendererRotationMainMenu : MonoBehaviour
{
    public Vector3 lastPos;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        lastPos = transform.position;
    }

    public virtual void LateUpdate()
    {
        // A positive difference means the object moved toward negative x, which gives a yaw of
        // -40. Moving toward positive x gives +40.
        if (lastPos.x - transform.position.x > 0)
        {
            Vector3 angles = transform.localEulerAngles;
            angles.y = -40;
            transform.localEulerAngles = angles;
        }
        else if (lastPos.x - transform.position.x < 0)
        {
            Vector3 angles = transform.localEulerAngles;
            angles.y = 40;
            transform.localEulerAngles = angles;
        }
        else
        {
            Vector3 angles = transform.localEulerAngles;
            angles.y = 0;
            transform.localEulerAngles = angles;
        }

        // Moving down pitches to 40 and moving up to -40. Each axis is written separately, so yaw
        // and pitch combine.
        if (lastPos.y - transform.position.y > 0)
        {
            Vector3 angles = transform.localEulerAngles;
            angles.x = 40;
            transform.localEulerAngles = angles;
        }
        else if (lastPos.y - transform.position.y < 0)
        {
            Vector3 angles = transform.localEulerAngles;
            angles.x = -40;
            transform.localEulerAngles = angles;
        }
        else
        {
            Vector3 angles = transform.localEulerAngles;
            angles.x = 0;
            transform.localEulerAngles = angles;
        }
    }
}
