/*
 * Keeps this object at a fixed offset from a target, but only on the axes chosen in myAxis. The
 * other axes keep their own values. The offset is measured once at Start from the starting
 * positions, and LateUpdate applies it after the frame's Update movement.
 */
using UnityEngine;

public class FollowTransformSelectAxis : MonoBehaviour {
    /// <summary>
    /// Each value names the axes that follow the target. axisXYZ follows all three.
    /// </summary>
    public enum FollowAxis{axisX, axisY, axisZ, axisXY, axisYZ, axisXZ, axisXYZ}
    public Transform targetTransform;
    /// <summary>
    /// Because the offset is captured only at Start, a target swapped in later is followed at the
    /// offset measured from the first target.
    /// </summary>
    public Vector3 offset;
    public FollowAxis myAxis;

    void Start () {
        // For example, this object at (0,5,-10) and the target at (0,0,0) give an offset of
        // (0,5,-10). With axisZ, a target moving to z=20 puts this object at z=10, while x and y
        // stay where they are.
        offset = transform.position - targetTransform.position;
    }
	
	void LateUpdate () {
	    switch(myAxis){
            case FollowAxis.axisX:
                transform.position = new Vector3(targetTransform.position.x+offset.x, transform.position.y, transform.position.z);
                break;
            case FollowAxis.axisY:
                transform.position = new Vector3(transform.position.x, targetTransform.position.y+offset.y, transform.position.z);
                break;
            case FollowAxis.axisZ:
                transform.position = new Vector3(transform.position.x, transform.position.y, targetTransform.position.z+offset.z);
                break;
            case FollowAxis.axisXY:
                transform.position = new Vector3(targetTransform.position.x+offset.x, targetTransform.position.y+offset.y, transform.position.z);
                break;
            case FollowAxis.axisYZ:
                transform.position = new Vector3(transform.position.x, targetTransform.position.y+offset.y, targetTransform.position.z+offset.z);
                break;
            case FollowAxis.axisXZ:
                transform.position = new Vector3(targetTransform.position.x+offset.x, transform.position.y, targetTransform.position.z+offset.z);
                break;
            case FollowAxis.axisXYZ:
                transform.position = new Vector3(targetTransform.position.x+offset.x, targetTransform.position.y+offset.y, targetTransform.position.z+offset.z);
                break;
        }
	}

    /// <summary>
    /// Only the reference changes, and the offset is not recomputed.
    /// </summary>
    public void SetTarget(Transform newTarget){
        targetTransform = newTarget;
    }
}
