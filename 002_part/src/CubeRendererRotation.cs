using UnityEngine;

[System.Serializable]
public class CubeRendererRotation : MonoBehaviour
{

	public void  Start (){
	}
	
	/// <summary>
	/// Tilt is axis value times 40 degrees: full right yaws 40, full forward pitches -40. With no
	/// input the angle snaps back to zero.
	/// </summary>
	public void  Update (){
		if(Input.GetAxis("Horizontal") > 0){
			float yRot = 40 * Input.GetAxis("Horizontal");
			Vector3 tmpRotation = transform.localEulerAngles;
			tmpRotation.y = yRot;
			transform.localEulerAngles = tmpRotation;
		}else if(Input.GetAxis("Horizontal") < 0){
			float yRot = 40 * Input.GetAxis("Horizontal");
			Vector3 tmpRotation = transform.localEulerAngles;
			tmpRotation.y = yRot;
			transform.localEulerAngles = tmpRotation;
		}else{
			int yRot = 0;
			Vector3 tmpRotation = transform.localEulerAngles;
			tmpRotation.y = yRot;
			transform.localEulerAngles = tmpRotation;
		}
		
		if(Input.GetAxis("Vertical")>0){
			float xRot = -40 * Input.GetAxis("Vertical");
			Vector3 tmpRotation = transform.localEulerAngles;
			tmpRotation.x = xRot;
			transform.localEulerAngles = tmpRotation;
		}else if(Input.GetAxis("Vertical")<0){
			float xRot = -40 * Input.GetAxis("Vertical");
			Vector3 tmpRotation = transform.localEulerAngles;
			tmpRotation.x = xRot;
			transform.localEulerAngles = tmpRotation;
		}else{
			int xRot = 0;
			Vector3 tmpRotation = transform.localEulerAngles;
			tmpRotation.x = xRot;
			transform.localEulerAngles = tmpRotation;
		}
		
		
	}
	

}
