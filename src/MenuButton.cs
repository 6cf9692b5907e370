/*
 * Returns to the main menu after clearing pause, restoring time and saving the cube total.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {

    // Use this for initialization
    void Start () 
	{
		
	}


    public void Clicked()
    {
        GameState.isPaused = false;
        // PauseButton slows time to 0.0001, so it must be restored here.
        Time.timeScale = 1.0f;

        PlayerPrefs.SetInt("TotalCubes", GameState.totalCubes);
        PlayerPrefs.Save();

        GameState.gameOver = false;
        GameState.isPlaying = false;

        Application.LoadLevel("MainMenu");
    }

}
