using UnityEngine;
using System;

public class AIMovements : MonoBehaviour {

    public float moveSpeed;
    public float fallDownSpeed;
    private float verticalInput;
    private float horizontalInput;
    private Vector3 tempTransform;
    private bool crashed;
    public float movementTrigger; // distance between the enemy and the target

    public Transform target; // current target

    public static float cubeSpeed;

    private bool doubleSpeed; // enemy is sprinting
    private bool randomDoubleSpeed;
    public float doubleSpeedTime;
    public float doubleSpeedTimeLimit;
    public float currentDoubleTime;
    public float currentDoubleTimeLimit;

    public float currentMoveSpeed  = 7f;
    public float teoricalMoveSpeed = 7f;

    public float currentFallDownSpeed = 10f;
    public float teoricFallDownSpeed  = 10f;


    // Use this for initialization
    void Start ()
    {
		fallDownSpeed = currentFallDownSpeed;
        moveSpeed = currentMoveSpeed;
        cubeSpeed = moveSpeed;
		doubleSpeedTimeLimit = Time.time + doubleSpeedTime;
    }

    void LateUpdate()
    {
        tempTransform = transform.position; 
        transform.position = tempTransform;
    }

    public void SetTarget(Transform newTarget) // change target
    {
        target = newTarget;
    }

    /// <summary>
    /// Forces a sprint now: 30% chance of 5 s inside a 6 s window, otherwise 1 s inside 2 s;
    /// randomDoubleSpeed stops Update from rolling again in that window.
    /// </summary>
    public void Sprint() // function to make the enemy sprinting 
    {
        if (UnityEngine.Random.Range(0, 10) < 3)
        {
           Debug.Log("Sprinting like a bitch!!");
           randomDoubleSpeed = true; // to not roll again
           doubleSpeed = true; // sprinting on!
           currentDoubleTimeLimit = Time.time + 5f; // how long the enemy can stay sprinting if he are doing it
           doubleSpeedTimeLimit = Time.time + 6f; 
        }
        else
        {
            Debug.Log("Mini bitch sprint!!");
            randomDoubleSpeed = true; // to not roll again
            doubleSpeed = true; // sprinting on!
            currentDoubleTimeLimit = Time.time + 1f; // how long the enemy can stay sprinting if he are doing it
            doubleSpeedTimeLimit = Time.time + 2f; // the multiplyer are active per x seconds
        }
    }

    public void Crash() // the enemy falldown is down for some seconds only
    {
        // Each hit divides current speeds by 10, e.g. 7 to 0.7; repeated hits compound before
        // recovery.
        currentFallDownSpeed /= 10;
        currentMoveSpeed /= 10;
        crashed = true;
    }

    // Update is called once per frame
    void Update ()
    {
        // One roll per window: 70% chance to sprint for currentDoubleTime seconds. When the window
        // ends, sprinting stops and a new window begins.
        if (Time.time < doubleSpeedTimeLimit)
        {
            if (!randomDoubleSpeed)
            {
                randomDoubleSpeed = true; // to not rool again until the other action call 'doubleSpeedTimeLimit'
                if (UnityEngine.Random.Range(0, 10) < 7) // if the enemy are sprinting is true 
                {
                    doubleSpeed = true;
                    currentDoubleTimeLimit = Time.time + currentDoubleTime; // the multiplyer are active per x seconds
                }
                else
                {
                    doubleSpeed = false;
                }
            }   
        }
        else
        {
            doubleSpeedTimeLimit = Time.time + doubleSpeedTime;
            randomDoubleSpeed = false;
            doubleSpeed = false;
        }

        // A sprint ends at its own limit even if the window is still open.
        if(doubleSpeed && Time.time > currentDoubleTimeLimit) //How long the multiplyer can be active
        {
            doubleSpeed = false;
        }
        
        // same as 'PlayerController.cs', but instead of using getaxis you use the override variable, to make a unrandomic movement, it just use a different script to simulate randomic movements
        if (Math.Abs((target.position - transform.position).x) >= movementTrigger) // this function and the next one are responsible to find the best path to arrive at the target
        { // movementTrigger is calculated to not flucturate
            if ((target.position - transform.position).x < 1.5)
            {
                horizontalInput = -1;
            }
            else
            {
                horizontalInput = 1;
            }
        }
        else
        {
            horizontalInput = 0;
        }

        

        if (Math.Abs((target.position - transform.position).y) >= movementTrigger)
        {
            if ((target.position - transform.position).y > 1.5)
            {
                verticalInput = 1;
            }
            else
            {
                verticalInput = -1;
            }
        }
        else
        {
            verticalInput = 0;
        }

		if (!GameState.gameOver) { // If the game's not over the enemy are still playing
			if (doubleSpeed) { // if it's sprinting, it will trigger
				// Sprinting doubles the current speeds, e.g. 7 becomes 14.
				fallDownSpeed = currentFallDownSpeed * 2;
				moveSpeed = currentMoveSpeed * 2;
				doubleSpeed = true;
			}
			else { // otherwise
				fallDownSpeed = currentFallDownSpeed;
				moveSpeed = currentMoveSpeed;
				doubleSpeed = false;
			}
	
			// The target fall speed grows 1 unit per second all game: 10 becomes 70 after a
			// minute. Move speed's target stays fixed.
			teoricFallDownSpeed += Time.deltaTime * 1.0f;
	
			if (crashed) { // if the enemy are crashed... he going to have a normal velocity like he are sprinting, but in time. Then the velocity came back to normal
				// After a crash, speeds climb 20 units per second, so 1 back to 10 takes about
				// 0.45 s; then they snap to the targets.
				if (currentFallDownSpeed < teoricFallDownSpeed) {
					currentFallDownSpeed += Time.deltaTime * 20;
					currentMoveSpeed += Time.deltaTime * 20;
				} else {
					currentFallDownSpeed = teoricFallDownSpeed;
					currentMoveSpeed = teoricalMoveSpeed;
					crashed = false;
				}
			} else if (currentFallDownSpeed < teoricFallDownSpeed) {
				currentFallDownSpeed += Time.deltaTime * 1.0f;
				currentMoveSpeed = Mathf.Min(currentMoveSpeed + Time.deltaTime * 1.0f, teoricalMoveSpeed);
			} else {
				currentFallDownSpeed = teoricFallDownSpeed;
				currentMoveSpeed = teoricalMoveSpeed;
			}
		} else { // this is a macet's security, if the game are over and enemy stops moving, but someway don't fall, it will make the enemy fall
			if(fallDownSpeed > 0){
				fallDownSpeed -= Time.deltaTime * teoricFallDownSpeed;
				moveSpeed -= Time.deltaTime * teoricalMoveSpeed;
			}else{
				fallDownSpeed = 0;
				moveSpeed = 0;
			}
			if(GetComponent<Collider>().enabled){
				GetComponent<Collider>().enabled = false;
			}
		}

        // Static, so it holds whichever enemy updated last.
        cubeSpeed = moveSpeed;

        transform.Translate(horizontalInput * moveSpeed * Time.deltaTime,verticalInput * moveSpeed * Time.deltaTime,fallDownSpeed * Time.deltaTime);
    }
}
