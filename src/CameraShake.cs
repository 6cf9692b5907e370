/*
 * Shakes the transform around a saved pose: Shake stores the current position and rotation and
 * starts the intensity, then each Update offsets that pose randomly by up to the intensity and
 * lowers it by the decay.
 */
using UnityEngine;

[System.Serializable]
public class CameraShake : MonoBehaviour
{
	public Vector3 originPosition;
	public Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;

	public void  Update (){
		if(shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range (-shake_intensity,shake_intensity) * .2f,
				originRotation.y + Random.Range (-shake_intensity,shake_intensity) * .2f,
				originRotation.z + Random.Range (-shake_intensity,shake_intensity) * .2f,
				originRotation.w + Random.Range (-shake_intensity,shake_intensity) * .2f);
			// With the values Shake sets, 0.05 falls by 0.002 per frame, so the shaking stops
			// after about 25 frames.
			shake_intensity -= shake_decay;
		}
	}
	
	public void  Shake (){
		originPosition = transform.position;
		originRotation = transform.rotation;	
		shake_intensity = .05f;
		shake_decay = 0.002f;		
	}
}
