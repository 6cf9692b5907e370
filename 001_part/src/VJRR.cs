using UnityEngine;

/// <summary>
/// On-screen joystick on the right half of the screen. VJRvector stays within -1..1 on each axis.
/// </summary>
public class VJRR : MonoBehaviour
{
	public Vector2 VJRvector;
	public float radius = 100.0f;

	private Vector2 position;
	private Vector2 origin;
	public bool gotPosition;

	void Start ()
	{
		ResetJoystick ();
	}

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
				position = touch.position;
				gotPosition = true;
			} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				ResetJoystick ();
			} else if (gotPosition) {
				position = GetRadius (origin, touch.position, radius);
			}
		}
		VJRvector = GetControls (position, origin);
	}

	/// <summary>
	/// Points farther than maxDistance are pulled back onto the circle.
	/// </summary>
	Vector2 GetRadius (Vector2 midPoint, Vector2 endPoint, float maxDistance)
	{
		Vector2 newVecto = endPoint;
		if (Vector2.Distance (midPoint, endPoint) > maxDistance) {
			newVecto = endPoint - midPoint;
			newVecto.Normalize ();
			return ((newVecto * maxDistance) + midPoint);
		}
		return (newVecto);
	}

	/// <summary>
	/// Returns the offset from the origin divided by the radius, or zero when the points coincide.
	/// </summary>
	Vector2 GetControls (Vector2 pos, Vector2 ori)
	{
		Vector2 tmpVec = new Vector2 ();
		if (Vector2.Distance (pos, ori) > 0) {
			tmpVec = new Vector2 ((pos.x - ori.x) / radius, (pos.y - ori.y) / radius);
		}
		return tmpVec;
	}

	void ResetJoystick ()
	{
		VJRvector = new Vector2 (0.0f, 0.0f);
		position = origin;
		gotPosition = false;
	}
}
