/*
 * Starts the named level if the player has a heart, using up one heart and saving the new count;
 * otherwise it opens the out-of-hearts warning.
 */
using UnityEngine;

public class PlayGameButton : MonoBehaviour
{
    public string LevelName;
    public GameObject warningObj;

    // Use this for initialization
    void Start()
    {

    }

    public void Clicked()
    {
        if(HeartsManager.currentHearts > 0)
        {
            // The heart is taken and saved before the level loads, so it is gone even if the level
            // is left at once.
            HeartsManager.currentHearts--;
            PlayerPrefs.SetInt("HeartsAmount", HeartsManager.currentHearts);
            PlayerPrefs.Save();
            // Loads by scene name, so LevelName must match a scene in the build.
            Application.LoadLevel(LevelName);
        }
        else
        {
            Debug.Log("Non ho abbastanza hearts per giocare, devo aspettare :(");
            warningObj.SendMessage("Open");
        }
    }
}
