using UnityEngine;

//This script is the one managing all the game Inputs.
public class MyInputManager : MonoBehaviour {

	/// <summary>
	/// Static so any script reads the current input without a reference; Awake zeroes them for each
	/// new scene.
	/// </summary>
	public static float MyInputVertical;
	public static float MyInputHorizontal;
	public static int MyInputSpeed;

	void Awake() {

		//Resets all Inputs
		MyInputVertical = 0;
		MyInputHorizontal = 0;
		MyInputSpeed = 0;
	}

	//Increase or Decrease de Vertical Input
	public void AddVerticalInput(int inputValue){
		// Presses add and releases subtract, so each press must be undone by an equal negative
		// call or the value drifts.
		MyInputVertical += inputValue;
	}

	//Increase or Decrease de Horizontal Input
	public void AddHorizontallInput(int inputValue){
		MyInputHorizontal += inputValue;
	}

	//Increase or Decrease de Speed Input
	public void AddSpeedInput(int inputValue){
		MyInputSpeed += inputValue;
	}
}
