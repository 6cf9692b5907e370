/*
 * Shows one of two labels depending on whether hearts remain, at start and whenever enabled, and
 * on click, if a heart remains, unpauses, spends and saves one heart, and reloads the current
 * scene.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour {

    public GameObject warningObj;
    /// <summary>
    /// Needs at least two entries: index 0 shows when hearts remain, index 1 when none.
    /// </summary>
    public GameObject[] restartText;

    // Use this for initialization
    void Start () 
	{
        if (HeartsManager.currentHearts > 0)
        {
            restartText[0].SetActive(true);
            restartText[1].SetActive(false);
        }
        else
        {
            restartText[1].SetActive(true);
            restartText[0].SetActive(false);
        }
	}

    /// <summary>
    /// Repeats the Start check so the label is current each time the object is enabled again.
    /// </summary>
    void OnEnable()
    {
        if (HeartsManager.currentHearts > 0)
        {
            restartText[0].SetActive(true);
            restartText[1].SetActive(false);
        }
        else
        {
            restartText[1].SetActive(true);
            restartText[0].SetActive(false);
        }
    }

    public void Clicked()
    {
        // With zero hearts a click does nothing.
        if (HeartsManager.currentHearts > 0)
        {
            GameState.isPaused = false;
            Time.timeScale = 1f;

            HeartsManager.currentHearts--;
            // Saved under the same key ReplayButton writes when it spends a heart.
            PlayerPrefs.SetInt("HeartsAmount", HeartsManager.currentHearts);
            PlayerPrefs.Save();
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
