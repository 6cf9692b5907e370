using UnityEngine;

/// <summary>
/// This is the movement of the cube itself.
/// </summary>
public class CubeMovements : MonoBehaviour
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
		// Starting through Crash makes every run begin at a tenth of the target speed. It then
		// ramps up at the fast crash rate, e.g. a fall speed of 10 starts at 1.
		Crash ();
	}
	
	//Whenever the cube collides with something this will reset the velocities.
	public void Crash ()
	{
		// Repeated crashes compound: 20 becomes 2, then 0.2. While crashed, recovery runs at 20
		// units per second until the fall speed catches its target.
		currentFallDownSpeed /= 10f;
		currentMoveSpeed /= 10f;
		crashed = true;
	}
	
	void Update ()
	{
		if (!GameState.gameOver && !GameState.gameWin) {
			//If the speed input is other than 0 the speeds are doubled and a boolean is set to double the score.
			if (MyInputManager.MyInputSpeed != 0) {
				// Boost doubles forward speed and score, but steering only rises by half.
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
				// Only one meter is counted per frame, so a frame covering more than one unit
				// leaves the counter behind. It catches up over later frames.
				metersCounter++;
				cubeScore++;
				if (doubleSpeed) {
					cubeScore++;
				}
			}
			
			// Targets keep rising by one unit per second even while recovering, so the speed the
			// cube returns to grows the longer the game runs.
			teoricFallDownSpeed += Time.deltaTime * 1f;
			teoricalMoveSpeed += Time.deltaTime * 1f;
			//This will progressively increase the fall down velocity in order to make the game more difficult when
			//the player crashes and then the progression keeps increasing
			if (crashed) {
				// Only the fall speed is compared. The move speed snaps to its own target when the
				// fall speed arrives.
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
				// Slows by the target speed each second, so an unboosted cube stops in about one
				// second. Zeroing happens on the first frame after it reaches zero or below.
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
		// Moves with the input stored in the previous frame. The clamp below then corrects any
		// step past the board edge.
		transform.Translate (horizontalInput * currentControlSpeed * Time.deltaTime,
		                     verticalInput * currentControlSpeed * Time.deltaTime,
		                     fallDownSpeed * Time.deltaTime);
		
		//Here we get the temporary transform to avoid the cube of the player to go outside the board, this is just in case
		tempTransform = transform.position;
				
		verticalInput = MyInputManager.MyInputVertical; 
		horizontalInput = MyInputManager.MyInputHorizontal;
		
		if (MyInputManager.MyInputVertical != 0) {
			// Past 14.5 either way only outward input is cancelled and the cube is set to 14.6.
			// Steering back inward still works.
			if (transform.position.y > 14.5 && MyInputManager.MyInputVertical > 0) {
				verticalInput = 0;
				tempTransform.y = 14.6f;
			} else {
				if (transform.position.y < -14.5 && MyInputManager.MyInputVertical < 0) {
					verticalInput = 0;
					tempTransform.y = -14.6f;
				} else {
					verticalInput = MyInputManager.MyInputVertical;
				}
			}
		}
		
		if (MyInputManager.MyInputHorizontal != 0) {
			if (transform.position.x > 14.5 && MyInputManager.MyInputHorizontal > 0) {
				horizontalInput = 0;
				tempTransform.x = 14.6f;
			} else {
				if (transform.position.x < -14.5 && MyInputManager.MyInputHorizontal < 0) {
					horizontalInput = 0;
					tempTransform.x = -14.6f;
				} else {
					horizontalInput = MyInputManager.MyInputHorizontal;
				}
			}
		}
		
		
		transform.position = tempTransform;
	}  
}
