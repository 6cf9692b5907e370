/*
 * Tilts the object toward one of five reference rotations based on how it moved since the previous
 * LateUpdate. The larger of the x and z displacement picks the axis and its sign picks the side;
 * with no movement the object eases back toward the neutral rotation, at a rate set by smooth.
 */
using UnityEngine;

[System.Serializable]
public class CubeRotation : MonoBehaviour
{
	public	Transform			noRotationObj,
									forwardRotationObj,
									backRotationObj,
									leftRotationObj,
									rightRotationObj;
	public	Vector3				lastPosition;
	public	float				xPos,zPos,
									smooth;
	
	public void  Start (){
		lastPosition = transform.position;
	}
	
	public void LateUpdate (){
		if(transform.position != lastPosition){
		
		
			xPos = Mathf.Abs(transform.position.x - lastPosition.x) ;
			zPos = Mathf.Abs(transform.position.z - lastPosition.z) ;
			
		
			// Ties go to the z branch, so a diagonal move with equal x and z change tilts forward
			// or back.
			if(xPos > zPos){
		
				if(transform.position.x - lastPosition.x > 0){
					transform.rotation = Quaternion.Slerp(transform.rotation,rightRotationObj.rotation, Time.deltaTime * smooth);
				}else{
					transform.rotation = Quaternion.Slerp(transform.rotation,leftRotationObj.rotation, Time.deltaTime * smooth);
				}
			
			}else{
		
				if(transform.position.z - lastPosition.z > 0){
					transform.rotation = Quaternion.Slerp(transform.rotation,forwardRotationObj.rotation, Time.deltaTime * smooth);
				}else{
					transform.rotation = Quaternion.Slerp(transform.rotation,backRotationObj.rotation, Time.deltaTime * smooth);
				}
			}
		}else{
			transform.rotation = Quaternion.Slerp(transform.rotation,noRotationObj.rotation, Time.deltaTime * smooth);
		}
		
		// Stored after the rotation so the next frame measures movement from this frame's
		// position.
		lastPosition = transform.position;
	}
}
