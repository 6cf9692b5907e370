using UnityEngine;

public class HideShowGUI : MonoBehaviour {

    //Uso questo script per modificare le dimensioni di quella certa risorsa
    //sia per nasconderla in base allo stato di gioco che in altr modi
    //In questo caso uso lo script per nascondere i game over menu()

    public bool hideOnGameOver = false;
    /// <summary>
    /// Holds the current uniform scale, which Update changes and then writes to all three axes.
    /// </summary>
    float myLocalScale;
    Vector3 newScale;

    public float scaleSpeed = 2.0f;


    // Use this for initialization
    void Start()
    {
        // Menus that hide on game over start at full size, and the others start at zero so they
        // can grow in.
        if (hideOnGameOver)
        {
            myLocalScale = 1.0f;
            newScale = new Vector3(myLocalScale, myLocalScale, myLocalScale);
        }
        else
        {
            myLocalScale = 0.0f;
            newScale = new Vector3(myLocalScale, myLocalScale, myLocalScale);
        }
    }

    // Update is called once per frame
    void Update () 
    {
        // Nothing changes until the game is over, so both kinds of menu stay at their start scale
        // during play.
        if (GameState.gameOver && hideOnGameOver)
        {
            // Shrinks at scaleSpeed per second, e.g. 2 per second takes about 0.5 seconds from 1
            // down to 0.01, then holds at 0.01.
            if (transform.localScale.z > 0.01f)
            {
                myLocalScale -= Time.deltaTime * scaleSpeed;
                newScale = new Vector3(myLocalScale, myLocalScale, myLocalScale);
                gameObject.transform.localScale = newScale;
            }
            else
            {
                myLocalScale = 0.01f;
                newScale = new Vector3(myLocalScale, myLocalScale, myLocalScale);
                gameObject.transform.localScale = newScale;
            }

        }
        else if (GameState.gameOver && !hideOnGameOver)
        {
            // Grows until the scale reaches 0.9 and then snaps to 1.
            if(transform.localScale.z < 0.9f)
            {
                myLocalScale += Time.deltaTime * scaleSpeed;
                newScale = new Vector3(myLocalScale, myLocalScale, myLocalScale);
                gameObject.transform.localScale = newScale;
            }
            else
            {
                myLocalScale = 1.0f;
                newScale = new Vector3(myLocalScale, myLocalScale, myLocalScale);
                gameObject.transform.localScale = newScale;
            }
        }
    }
}
