using UnityEngine;

/// <summary>
/// Set in Awake, so the last awakened cube is the one other scripts reach.
/// </summary>
public class PlayerController : MonoBehaviour {
	
	public static PlayerController instance;

	public float speed = 20.0F;				// cube's horizontal speed
	public float gravity = 30f;             // cube's gravity
	
	public static bool canPlayerMove;		// variable to controll if the cube can move or not

	public Vector3 respawnPoint;

	private CharacterController controller;		// cube's controller
	private Vector3 moveDirection;				// cube's movement direction
	private Transform t;						// cube's transformation

    
    private void Awake()
    {
		instance = this; // the static instance is initiliaze 
		
		t = transform; // define cube's trasformations
		// Aligning yaw with the camera makes TransformDirection below turn input into
		// camera-relative movement.
		t.eulerAngles = new Vector3(t.eulerAngles.x, Camera.main.transform.eulerAngles.y, t.eulerAngles.z); // change cube's rotation y to the scene's main camera rotation y
		
		controller = GetComponent<CharacterController>(); // define cube's controller
	}

	// Update is called once per frame
	void Update ()
	{
		UpdateCharacterMovement ();
	}

	// Function reponsible for the character controller's movement
	void UpdateCharacterMovement(){
		if (canPlayerMove) { // if can move
			moveDirection.x = Input.GetAxis ("Horizontal");	// really unity's known when the player are using 'W', 'S', 'A', 'D' or the arrows keys
			moveDirection.y = 0; // the cube can't move up or down
			moveDirection.z = Input.GetAxis ("Vertical");
			moveDirection *= speed * Time.deltaTime; // set the cube's velocity
			// Gravity is a fixed drop per frame, not an acceleration: at 30 and 0.02 s per frame
			// the cube falls 0.6 units, while speed 20 moves it up to 0.4 sideways.
			moveDirection.y -= gravity * Time.deltaTime; // simulate the gravity
			moveDirection = t.TransformDirection(moveDirection); // apply the direction changes
			controller.Move(moveDirection); // set the cube's new position
		}
	}

	public void SetRespawnPoint(Vector3 point){  
		respawnPoint = point; // set the respawn point position to any position
	}

	private void OnTriggerEnter(Collider col)
    {
		if(col.name == "CameraMovementController"){ // when the cube goes through all the platform, it activated the camera to started it movements
			CameraController.instance.isCameraReady = true;
		}
	}
}
