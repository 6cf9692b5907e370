/*
 * Unpauses the game on click by clearing the pause flag, restoring normal time scale and hiding
 * the pause panel. It does nothing when the game is not paused.
 */
using UnityEngine;

public class ResumeButton : MonoBehaviour {

	public GameObject pauseGUIObj;

	// Use this for initialization
	void Start () {
	
	}

	public void Clicked(){
		if(GameState.isPaused){
			GameState.isPaused = false;
			Time.timeScale = 1;
			pauseGUIObj.SetActive(false);
		}
	}

}
