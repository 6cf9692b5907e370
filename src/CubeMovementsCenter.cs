using UnityEngine;

/// <summary>
/// This is the movement of the cube itself, controlled by touching the center of the screen.
/// </summary>
public class CubeMovementsCenter : MonoBehaviour
{
	public float moveSpeed;
	public float currentControlSpeed;
	public float controlSpeed = 10f;
	public float currentMoveSpeed = 10f;
	public float teoricalMoveSpeed = 20f;
	public float fallDownSpeed;
	public float currentFallDownSpeed = 10f;
	public float teoricFallDownSpeed = 10f;
	private float verticalInput;
	private float horizontalInput;
	private Vector3 tempTransform;
	public static float cubeSpeed;
	public static int cubeScore;
	private bool doubleSpeed;
	
	public int metersCounter;
	private bool crashed;
	
	private Vector2 position;
	private Vector2 origin;
	public bool gotPosition;
	public Vector2 VJRvector;
	
	void Start ()
	{
		cubeScore = 0;
		currentControlSpeed = controlSpeed;
		currentMoveSpeed = teoricalMoveSpeed;
		currentFallDownSpeed = teoricFallDownSpeed;
		fallDownSpeed = currentFallDownSpeed;
		moveSpeed = currentMoveSpeed;
		cubeSpeed = fallDownSpeed;
		metersCounter = (int)transform.position.z;
		// Screen centre in pixels, using integer division. It is the joystick's rest point.
		origin = new Vector2(Screen.width/2, Screen.height/2);
		ResetJoystick ();
		Crash ();
	}
	
	//Whenever the cube collides with something this will reset the velocities.
	public void Crash ()
	{
		currentFallDownSpeed /= 10f;
		currentMoveSpeed /= 10f;
		crashed = true;
	}
	
	void Update ()
	{
		if (!GameState.gameOver && !GameState.gameWin) {
			//If the speed input is other than 0 the speeds are doubled and a boolean is set to double the score.
			if (MyInputsManager.MyInputSpeed != 0) {
				fallDownSpeed = currentFallDownSpeed * 2;
				moveSpeed = currentMoveSpeed * 2;
				currentControlSpeed = controlSpeed * 1.5f;
				doubleSpeed = true;
			} else {
				fallDownSpeed = currentFallDownSpeed;
				moveSpeed = currentMoveSpeed;
				currentControlSpeed = controlSpeed;
				doubleSpeed = false;
			}
			
			//This will increase the cube score depending of the velocity
			if (transform.position.z > metersCounter && !GameState.isPaused) {
				metersCounter++;
				cubeScore++;
				if (doubleSpeed) {
					cubeScore++;
				}
			}
			
			teoricFallDownSpeed += Time.deltaTime * 1f;
			teoricalMoveSpeed += Time.deltaTime * 1f;
			//This will progressively increase the fall down velocity in order to make the game more difficult when
			//the player crashes and then the progression keeps increasing
			if (crashed) {
				if (currentFallDownSpeed < teoricFallDownSpeed) {
					currentFallDownSpeed += Time.deltaTime * 20f;
					currentMoveSpeed += Time.deltaTime * 20f;
				} else {
					currentFallDownSpeed = teoricFallDownSpeed;
					currentMoveSpeed = teoricalMoveSpeed;
					crashed = false;
				}
			} else {
				if (currentFallDownSpeed < teoricFallDownSpeed) {
					currentFallDownSpeed += Time.deltaTime * 1f;
					currentMoveSpeed += Time.deltaTime * 1f;
				} else {
					currentFallDownSpeed = teoricFallDownSpeed;
					currentMoveSpeed = teoricalMoveSpeed;
				}
			}
		} else {
			//This will decreases the velocities so the game stops smoothly
			//Also it will make the collider inactive, so the wall will not crash with the player
			if (fallDownSpeed > 0) {
				fallDownSpeed -= Time.deltaTime * teoricFallDownSpeed;
				moveSpeed -= Time.deltaTime * teoricalMoveSpeed;
			} else {
				currentControlSpeed = 0;
				fallDownSpeed = 0;
				moveSpeed = 0;
			}
			
			if (GetComponent<Collider>().enabled) {
				GetComponent<Collider>().enabled = false;
			}
		}
		
		// With no touch the joystick returns to the centre and steering stops.
		if(Input.touchCount > 0){
			GetPosition ();
		}else{
			ResetJoystick();
		}

		if(Input.touchCount > 0){			
			foreach(Touch touch in Input.touches){
				// The same clamp runs once per touch. Any touch ending resets the joystick, but
				// only once a position was taken.
				position = GetRadius(origin, position, 100.0f);
				// The vector is the offset in pixels over the 100-pixel radius, so -1..1 each way.
				// For example, 60 pixels right with controlSpeed 10 gives 6 units per second sideways.
				VJRvector = GetControls(position, origin) / 100.0f;
				if(gotPosition && (touch.phase == TouchPhase.Ended))
				{
					ResetJoystick();
				}
			}
		}
		
		cubeSpeed = fallDownSpeed;
		transform.Translate (horizontalInput * currentControlSpeed * Time.deltaTime,
		                     verticalInput * currentControlSpeed * Time.deltaTime,
		                     fallDownSpeed * Time.deltaTime);
		
		//Here we get the temporary transform to avoid the cube of the player to go outside the board, this is just in case
		tempTransform = transform.position;
		
		// Unlike keyboard control, a zero vector clears the stored input here.
		if (VJRvector.y != 0) {
			if (transform.position.y > 14.5 && VJRvector.y > 0) {
				verticalInput = 0;
				tempTransform.y = 14.6f;
			} else {
				if (transform.position.y < -14.5 && VJRvector.y < 0) {
					verticalInput = 0;
					tempTransform.y = -14.6f;
				} else {
					verticalInput = VJRvector.y;
				}
			}
		}else{
			verticalInput = 0;
		}
		
		if (VJRvector.x != 0) {
			if (transform.position.x > 14.5 && VJRvector.x > 0) {
				horizontalInput = 0;
				tempTransform.x = 14.6f;
			} else {
				if (transform.position.x < -14.5 && VJRvector.x < 0) {
					horizontalInput = 0;
					tempTransform.x = -14.6f;
				} else {
					horizontalInput = VJRvector.x;
				}
			}
		}else{
			horizontalInput = 0;
		}
		
		
		transform.position = tempTransform;
	}
	
	/// <summary>
	/// Only touches in the central half of each axis count, e.g. on 1920x1080 x between 480 and
	/// 1440, y between 270 and 810. The last such touch wins; touches outside leave the position as
	/// it was.
	/// </summary>
	void GetPosition ()
	{
		foreach(Touch touch in Input.touches){
			Debug.Log ("touch.position.x: " + touch.position.x);
			Debug.Log ("touch.position.y: " + touch.position.y);
			if (touch.position.x < Screen.width - (Screen.width / 4)){
				if (touch.position.x > Screen.width / 4){
					if (touch.position.y > Screen.height / 4){
						if (touch.position.y < Screen.height - (Screen.height / 4)){
							position = touch.position;
							gotPosition = true;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Points farther than maxDistance are pulled back onto the circle. For example, centre
	/// (960,540) and end (1160,540) give (1060,540).
	/// </summary>
	Vector2 GetRadius (Vector2 midPoint, Vector2 endPoint, float maxDistance)
	{
		Vector2 newVector = endPoint;
		if(Vector2.Distance(midPoint, endPoint) > maxDistance){
			newVector = endPoint - midPoint;
			newVector.Normalize();
			return( (newVector * maxDistance) + midPoint);
		}
		return(newVector);
	}
	
	/// <summary>
	/// Returns the offset from the origin, or zero when the points coincide.
	/// </summary>
	Vector2 GetControls (Vector2 pos, Vector2 ori){
		Vector2 tmpVec = new Vector2();
		if (Vector2.Distance(pos, ori) > 0){
			tmpVec = new Vector2(pos.x - ori.x, pos.y - ori.y);
		}
		return tmpVec;
	}
	
	/// <summary>
	/// Putting the position back on the origin makes the next GetControls return zero.
	/// </summary>
	void ResetJoystick()
	{
		this.VJRvector = new Vector2(0.0f, 0.0f);
		position = origin;
		gotPosition = false;
	}
}
