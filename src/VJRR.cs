using UnityEngine;

/// <summary>
/// On-screen joystick on the right half of the screen. VJRvector stays within -1..1 on each axis.
/// </summary>
public class VJRR : MonoBehaviour
{
	public Vector2 VJRvector;
	public float radius = 100.0f;

	private Vector2 origin;
	public bool gotPosition;

	void Update ()
	{
		foreach (Touch touch in Input.touches) {
			// Only touches on the right half of the screen move this joystick.
			if (touch.position.x < Screen.width / 2) {
				continue;
			}
			if (touch.phase == TouchPhase.Began) {
				// Where the finger lands becomes the joystick's centre.
				origin = touch.position;
				gotPosition = true;
			} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				ResetJoystick ();
			} else if (gotPosition) {
				// The offset is pulled back onto the joystick's circle, then scaled to -1..1.
				Vector2 offset = touch.position - origin;
				if (offset.magnitude > radius) {
					offset.Normalize ();
					offset = offset * radius;
				}
				VJRvector = offset / radius;
			}
		}
	}

	void ResetJoystick ()
	{
		VJRvector = new Vector2 (0.0f, 0.0f);
		gotPosition = false;
	}
}
