/*
 * Scrolls the camera downward each frame at a slowly rising rate and adds score while it does.
 * After a respawn it instead eases the camera vertically to the last touched platform's height.
 * LateUpdate runs the scroll step first and then the easing step, and isPlayerRespawn keeps the
 * two from running together.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
	public static CameraController instance;

	Transform t;
	public bool isCameraReady;

	public Vector3 speedOnInput;
	public Transform camTarget;
	public float camDecreaseRate = 3f;
	float yVelocity = 0.0f;
	public float smoothTime = 0.2f;
	public bool isPlayerRespawn;


	void Awake ()
	{
		instance = this;
		t = transform;
	}
	
	void LateUpdate ()
	{
		UpdateCameraPosition ();
		SetCameraPoisiton ();
	}


	void UpdateCameraPosition ()
	{
		if (isCameraReady && !isPlayerRespawn && camDecreaseRate < 20) {
			t.Translate ((-Vector3.up + speedOnInput) * camDecreaseRate * Time.deltaTime, Space.World);
			// Starting from 3, about 17000 scrolling frames pass before the rate reaches 20 and
			// the check above stops scrolling.
			camDecreaseRate += 0.001f;
			ScoreManager.instance.CalculateScore ();
		}
	}
	
	public void SetCameraPoisiton ()
	{
		if (isPlayerRespawn) {
			float newPos = Mathf.SmoothDamp (t.position.y, camTarget.position.y, ref yVelocity, smoothTime);
			t.position = new Vector3 (t.position.x, newPos, t.position.z);

			// The respawn ends within 0.2 units of the target, so the camera is never snapped to
			// the exact height.
			if (Mathf.Abs (newPos - camTarget.position.y) < 0.2f) {
				isPlayerRespawn = false;
				GameManager.instance.isRespawn = false;
				isCameraReady = true;
			}
		}
	}

	public void CameraTargetPosition (Vector3 target)
	{
		camTarget.position = target;
	}
}
