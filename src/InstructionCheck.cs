/*
 * Leaves the instructions visible only on the first launch. On later launches CloseInstructions
 * runs at once, which starts the intro animation and hides this object.
 */
using UnityEngine;

public class InstructionCheck : MonoBehaviour {
	public GameObject introAnimator;

	void Awake(){
		if(PlayerPrefs.GetInt("FirstTimeInstruction", 1)==1){
			PlayerPrefs.SetInt("FirstTimeInstruction",0);
		}else{
			CloseInstructions();
		}
	}

	public void CloseInstructions(){
		introAnimator.SendMessage("PlayIntroAnimation");
		gameObject.SetActive(false);
	}
}
