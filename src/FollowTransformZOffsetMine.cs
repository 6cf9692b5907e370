using UnityEngine;

/// <summary>
/// Moves this object along z with the player while its x and y stay fixed.
/// </summary>
public class FollowTransformZOffsetMine : MonoBehaviour 
{
    // The target we are following
    public Transform targetTransform;
    public Vector3 offset;

    // Use this for initialization
    void Start()
    {
        // targetTransform must be set before Start; only the z part of this offset is used.
        offset = transform.position - targetTransform.position;
    }

    // Update is called once per frame
    void LateUpdate ()
    {
        // LateUpdate runs after this frame's movement, and the target is always taken from
        // GameState.lastPlayer.
        targetTransform = GameState.lastPlayer.transform;

        transform.position = new Vector3(transform.position.x, transform.position.y, targetTransform.position.z + offset.z);
    }

    public void SetTarget(Transform newTarget)
    {
        targetTransform = newTarget;
    }
}
