using UnityEngine;

/// <summary>
/// This is the movement of the cube itself, controlled by an on-screen joystick.
/// </summary>
public class CubeMovementsVJRR : MonoBehaviour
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

	/// <summary>
	/// Must be assigned in the inspector, since Update reads its VJRvector every frame.
	/// </summary>
	public VJRR joyStickRigh;
	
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
		// Starting through Crash begins the run at a tenth of the target speed, e.g. a fall speed
		// of 10 starts at 1, then ramps at the crash rate.
		Crash ();
	}
	
	//Whenever the cube collides with something this will reset the velocities.
	public void Crash ()
	{
		// Crashes compound: 20 becomes 2, then 0.2.
		currentFallDownSpeed /= 10f;
		currentMoveSpeed /= 10f;
		crashed = true;
	}
	
	void Update ()
	{
		if (!GameState.gameOver && !GameState.gameWin) {
			//If the speed input is other than 0 the speeds are doubled and a boolean is set to double the score.
			if (MyInputsManager.MyInputSpeed != 0) {
				// Boost doubles forward speed and score but only raises steering by half.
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
					// Crash recovery climbs 20 units per second, against one per second normally.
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
				// Slows by the target speed per second, so an unboosted cube stops in about one
				// second.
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
		
		cubeSpeed = fallDownSpeed;
		// Moves with the input stored last frame. The clamp below corrects any step past the edge.
		transform.Translate (horizontalInput * currentControlSpeed * Time.deltaTime,
		                     verticalInput * currentControlSpeed * Time.deltaTime,
		                     fallDownSpeed * Time.deltaTime);
		
		//Here we get the temporary transform to avoid the cube of the player to go outside the board, this is just in case
		tempTransform = transform.position;
		
		// Joystick values feed steering directly. Past 14.5 either way only outward input is
		// cancelled and the cube is set to 14.6.
		if (joyStickRigh.VJRvector.y != 0) {
			if (transform.position.y > 14.5 && joyStickRigh.VJRvector.y > 0) {
				verticalInput = 0;
				tempTransform.y = 14.6f;
			} else {
				if (transform.position.y < -14.5 && joyStickRigh.VJRvector.y < 0) {
					verticalInput = 0;
					tempTransform.y = -14.6f;
				} else {
					verticalInput = joyStickRigh.VJRvector.y;
				}
			}
		}else{
			verticalInput = 0;
		}
		
		if (joyStickRigh.VJRvector.x != 0) {
			if (transform.position.x > 14.5 && joyStickRigh.VJRvector.x > 0) {
				horizontalInput = 0;
				tempTransform.x = 14.6f;
			} else {
				if (transform.position.x < -14.5 && joyStickRigh.VJRvector.x < 0) {
					horizontalInput = 0;
					tempTransform.x = -14.6f;
				} else {
					horizontalInput = joyStickRigh.VJRvector.x;
				}
			}
		}else{
			horizontalInput = 0;
		}
		
		
		transform.position = tempTransform;
	}

	
	Vector2 joyStickPosLeft = Vector2.zero;
	Vector2 joyStickPosRight = Vector2.zero;
	
	public float speed = 6F;
	Vector3 movement;
	Animator anim;
	Rigidbody playerRigidbody;
	int floorMask;
	float camRayLength = 100f;
}
