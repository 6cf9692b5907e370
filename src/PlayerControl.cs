using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerControl : MonoBehaviour {



	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Turns the whole object off once the game is over.
        StartCoroutine(CheckGameOver());
	}


    IEnumerator CheckGameOver()
    {
        if (GameState.gameOver)
        {
            gameObject.SetActive(false);
        }
        yield return null;
    }
}
