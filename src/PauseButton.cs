/*
 * Pauses the game on click by setting the shared pause flag, nearly freezing time and showing the
 * pause GUI; each frame it deactivates itself once the game is over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PauseButton : MonoBehaviour {

    public GameObject pauseGUIObj;

	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
        StartCoroutine(CheckGameOver());
	}


    IEnumerator CheckGameOver()
    {
        if(GameState.gameOver)
        {
            gameObject.SetActive(false);
        }
        yield return null;
    }



    public void Clicked()
    {
        // Clicks while already paused do nothing.
        if (!GameState.isPaused)
        {
            GameState.isPaused = true;
            // MenuButton and RestartButton set this back to 1.
            Time.timeScale = 0.0001f;
            pauseGUIObj.SetActive(true);   
        }

    }
}
