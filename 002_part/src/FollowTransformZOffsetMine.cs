using UnityEngine;

[System.Serializable]
public class FollowTransformZOffsetMine : MonoBehaviour
{
	public	Transform			targetTransform;
	public	Vector3				offset;
	
	public void  Start (){
		offset = transform.position - targetTransform.position;
	}
	
	public void  LateUpdate (){
		// Only z follows the target; x and y stay where they are.
		transform.position = new Vector3 (transform.position.x, transform.position.y, targetTransform.position.z + offset.z);
	}
	
	public void  SetTarget (Transform newTarget){
		targetTransform = newTarget;
	}
}
