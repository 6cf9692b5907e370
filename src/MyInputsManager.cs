using UnityEngine;
using System.Collections;

/// <summary>
/// Tracks five on-screen buttons per touch index and folds them into the static axes each frame.
/// </summary>
public class MyInputsManager : MonoBehaviour {

	//Buttons variables
	public GUITexture moveSpeed;
	public GUITexture moveUp;
	public GUITexture moveRear;
	public GUITexture moveLeft;
	public GUITexture moveRight;

	//Pressing Buttons bools
	public bool upTouched = false;
	public bool rearTouched = false;
	public bool leftTouched = false;
	public bool rightTouched = false;
	public bool speedTouched = false;

	//Touches Indexes
	public int upTouchIndex = -1;
	public int rearTouchIndex = -1;
	public int leftTouchIndex = -1;
	public int rightTouchIndex = -1;
	public int speedTouchIndex = -1;

	//Values
	private int speedValue = 0;
	private int upValue = 0;
	private int rearValue = 0;
	private int leftValue = 0;
	private int rightValue = 0;

	/// <summary>
	/// Touch count from the latest check; zero means all fingers are up and Update clears every
	/// button.
	/// </summary>
	public int count = 0;

	//Actual Inputs
	public static int MyInputVertical;
	public static int MyInputHorizontal;
	public static int MyInputSpeed;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Checks the speed button alone; Update only runs CheckControls, which does the same for all
	/// five buttons.
	/// </summary>
	IEnumerator CheckSpeed() {
		
		// Get the current amount of touches
		count = Input.touchCount;

		//BUTTON 01
		for (int index=0; index<count; index++){
			// Get the touch
			Touch touch = Input.GetTouch(index);
			
			//SPEED BUTTON
			//If the Touch already positionated in the button
			if (!speedTouched){
				//Checkout if the Touch did hit the Button
				if (moveSpeed.HitTest(touch.position)){
					//The touch hit the button
					
					//Save the touch index
					speedTouchIndex = index;
					
					//Save the value of the button
					speedValue = 1;
					
					//Means that this is the current touch index
					speedTouched = true;
				}
			}else if(index == speedTouchIndex){
				// Check if the touch is released
				if (!moveSpeed.HitTest(touch.position)){
					//We released the button
					
					//So, let's reset all the variables to execute others input
					speedTouchIndex = -1;
					speedValue = 0;
					speedTouched = false;
				}
			}
		}
		yield break;
	}

    /// <summary>
    /// Checks the up button alone; same per-button logic as in CheckControls.
    /// </summary>
    IEnumerator CheckUp() {
		
		// Get the current amount of touches
		count = Input.touchCount;
		
		//BUTTON 02
		for (int index=0; index<count; index++){
			// Get the touch
			Touch touch = Input.GetTouch(index);
			
			//MOVING UP BUTTON
			//If the Touch already positionated in the button
			if (!upTouched){
				//Checkout if the Touch did hit the Button
				if (moveUp.HitTest(touch.position)){
					//The touch hit the button
				
					//Save the touch index
					upTouchIndex = index;
				
					//Save the value of the button
					upValue = 1;
				
					//Means that this is the current touch index
					upTouched = true;
				}
			}else if(index == upTouchIndex){
					// Check if the touch is released
					if (!moveUp.HitTest(touch.position)){
						//We released the button
					
						//So, let's reset all the variables to execute others input
						upTouchIndex = -1;
						upValue = 0;
						upTouched = false;
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// The rear button gives -1 so that, added to up, pressing both leaves vertical at 0.
	/// </summary>
	IEnumerator CheckDown() {

		// Get the current amount of touches
		count = Input.touchCount;

		//BUTTON 03
		for (int index=0; index<count; index++){
			// Get the touch
			Touch touch = Input.GetTouch(index);
			
			//MOVING DOWN BUTTON
			if (!rearTouched){
				if (moveRear.HitTest(touch.position)){
					rearTouchIndex = index;
					rearValue = -1;
					rearTouched = true;
				}
			}else if (index == rearTouchIndex && !moveRear.HitTest(touch.position)){
				rearTouchIndex = -1;
				rearValue = 0;
				rearTouched = false;
			}
		}
		yield break;
	}

	/// <summary>
	/// Left gives -1 so that it cancels right when both are held.
	/// </summary>
	IEnumerator CheckLeft() {

		// Get the current amount of touches
		count = Input.touchCount;

		//BUTTON 04
		for (int index=0; index<count; index++){
			// Get the touch
			Touch touch = Input.GetTouch(index);
			
			//MOVING Left BUTTON
			if (!leftTouched){
				if (moveLeft.HitTest(touch.position)){
					leftTouchIndex = index;
					leftValue = -1;
					leftTouched = true;
				}
			}else if (index == leftTouchIndex && !moveLeft.HitTest(touch.position)){
				leftTouchIndex = -1;
				leftValue = 0;
				leftTouched = false;
			}
		}
		yield break;
	}

	/// <summary>
	/// Right gives +1 so that it cancels left when both are held.
	/// </summary>
	IEnumerator CheckRight() {

		// Get the current amount of touches
		count = Input.touchCount;

		//BUTTON 05
		for (int index=0; index<count; index++){
			// Get the touch
			Touch touch = Input.GetTouch(index);
			
			//MOVING Right BUTTON
			if (!rightTouched){
				if (moveRight.HitTest(touch.position)){
					rightTouchIndex = index;
					rightValue = 1;
					rightTouched = true;
				}
			}else if (index == rightTouchIndex && !moveRight.HitTest(touch.position)){
				rightTouchIndex = -1;
				rightValue = 0;
				rightTouched = false;
			}
		}
		yield break;
	}

	/// <summary>
	/// The body never yields before its end, so StartCoroutine runs it to completion at once, and
	/// Update sees the new values in the same frame.
	/// </summary>
	IEnumerator CheckControls() {

		// Get the current amount of touches
		count = Input.touchCount;

		// Each touch is tested against all five buttons, so one finger may press several
		// overlapping buttons.
		for (int index=0; index<count; index++){
			// Get the touch
			Touch touch = Input.GetTouch(index);

			//BUTTON 01
			//SPEED BUTTON
			//If the Touch already positionated in the button
			if (!speedTouched){
				//Checkout if the Touch did hit the Button
				if (moveSpeed.HitTest(touch.position)){
					//The touch hit the button
					
					//Save the touch index
					speedTouchIndex = index;
					
					//Save the value of the button
					speedValue = 1;
					
					//Means that this is the current touch index
					speedTouched = true;
				}
			}else if(index == speedTouchIndex){
				// Check if the touch is released
				if (!moveSpeed.HitTest(touch.position)){
					//We released the button
					
					//So, let's reset all the variables to execute others input
					speedTouchIndex = -1;
					speedValue = 0;
					speedTouched = false;
				}
			}

			//BUTTON 02
			//MOVING UP BUTTON
			//If the Touch already positionated in the button
			if (!upTouched){
				//Checkout if the Touch did hit the Button
				if (moveUp.HitTest(touch.position)){
					//The touch hit the button
					
					//Save the touch index
					upTouchIndex = index;
					
					//Save the value of the button
					upValue = 1;
					
					//Means that this is the current touch index
					upTouched = true;
				}
			}else if(index == upTouchIndex){
				// Check if the touch is released
				if (!moveUp.HitTest(touch.position)){
					//We released the button
					
					//So, let's reset all the variables to execute others input
					upTouchIndex = -1;
					upValue = 0;
					upTouched = false;
				}
			}

			//BUTTON 03
			//MOVING DOWN BUTTON
			if (!rearTouched){
				if (moveRear.HitTest(touch.position)){
					rearTouchIndex = index;
					rearValue = -1;
					rearTouched = true;
				}
			}else if (index == rearTouchIndex && !moveRear.HitTest(touch.position)){
				rearTouchIndex = -1;
				rearValue = 0;
				rearTouched = false;
			}

			//BUTTON 04
			//MOVING LEFT BUTTON
			if (!leftTouched){
				if (moveLeft.HitTest(touch.position)){
					leftTouchIndex = index;
					leftValue = -1;
					leftTouched = true;
				}
			}else if (index == leftTouchIndex && !moveLeft.HitTest(touch.position)){
				leftTouchIndex = -1;
				leftValue = 0;
				leftTouched = false;
			}

			//BUTTON 05
			//MOVING RIGHT BUTTON
			if (!rightTouched){
				if (moveRight.HitTest(touch.position)){
					rightTouchIndex = index;
					rightValue = 1;
					rightTouched = true;
				}
			}else if (index == rightTouchIndex && !moveRight.HitTest(touch.position)){
				rightTouchIndex = -1;
				rightValue = 0;
				rightTouched = false;
			}
		}
        yield break;
	}

	// Update is called once per frame
	void Update () {

        // Must run before the reset and the sums below, which read count and the values it sets.
        StartCoroutine("CheckControls");

        //Resets stuffs
        if (count == 0){
			// With no fingers on screen, every button is released even if no release was seen for
			// it.
			upTouched = false;
			upTouchIndex = -1;

			//Down Touch
			rearTouched = false;
			rearTouchIndex = -1;

			//Left Touch
			leftTouched = false;
			leftTouchIndex = -1;

			//Right Touch
			rightTouched = false;
			rightTouchIndex = -1;

			//Speed Touch
			speedTouched = false;
			speedTouchIndex = -1;

			//Every Value
			speedValue = 0;

			upValue = 0;

			rearValue = 0;

			leftValue = 0;

			rightValue = 0;
		}

        // Up plus rear, e.g. both held gives 1 + -1 = 0.
        MyInputVertical = upValue + rearValue;
        MyInputHorizontal = leftValue + rightValue;
        MyInputSpeed = speedValue;
    }

    //Function to reset all joystick and speed values to avoid stupid
    //throttle behaviours and movements while the player lose the game
    public void GameOver(){
		// Clears only the static outputs; the next Update rebuilds them from the buttons still
		// held.
		MyInputVertical = 0;
		MyInputHorizontal = 0;
		MyInputSpeed = 0;
	}

    //Also, reset the joystick and speed input values when the scene changes.
    private void OnDisable() {
		// Zeroed on disable so the next scene does not start with stale input.
		MyInputVertical = 0;
		MyInputHorizontal = 0;
		MyInputSpeed = 0;
	}
}
