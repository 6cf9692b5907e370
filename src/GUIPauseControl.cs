/*
 * Each frame, hides the player input object while paused or once the game is over, and shows it
 * again when unpaused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUIPauseControl : MonoBehaviour {

    public GameObject palyerInputsRender;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
        // A new coroutine each frame runs its checks right away up to its yield, so the state is
        // applied in the same frame.
        StartCoroutine(_CheckGamePause());
	}

    IEnumerator<float> _CheckGamePause()
    {
        if (GameState.isPaused && palyerInputsRender.activeSelf )
        {
            palyerInputsRender.SetActive(false);
        }
        else if (!GameState.isPaused && !palyerInputsRender.activeSelf)
        {
            palyerInputsRender.SetActive(true);
        }

        // Runs after the unpause branch, so after game over the object is hidden again even if it
        // was just shown.
        if(GameState.gameOver && palyerInputsRender.activeSelf)
        {
            palyerInputsRender.SetActive(false);
        }
        yield return 0f;
    }
}
