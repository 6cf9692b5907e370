/*
 * Shows the option object that matches a saved preference index; SumOption steps the index with
 * wrap-around and saves it. After every check, a "CheckPlayerOptions" notification lets observers
 * such as GUI3DLanguage update.
 */
using UnityEngine;

public class SelectedOption : MonoBehaviour {
    public GameObject[] optionsOBJ;
    public string preferenceID;
    public int defaultValue;
    public int optionIndex;

    void Start () {
        CheckOption();
    }

    public void CheckOption ()
    {
        // Read from PlayerPrefs each time, so after SumOption the displayed option is the value
        // just stored.
        optionIndex = PlayerPrefs.GetInt(preferenceID, defaultValue);
        for (int i = 0; i < optionsOBJ.Length; i++)
        {
            if (i == optionIndex)
            {
                optionsOBJ[i].SetActive(true);
            }
            else
            {
                optionsOBJ[i].SetActive(false);
            }
        }
        // Posted on every check, including the first one in Start.
        NotificationCenter.DefaultCenter.PostNotification(this, "CheckPlayerOptions");
    }

    public void SumOption(int addValue)
    {
        // Wraps only once: with three options, 2 + 1 gives 0 and 0 - 1 gives 2, but 0 + 5 also
        // goes straight to 0.
        optionIndex += addValue;

        if(optionIndex > optionsOBJ.Length - 1)
        {
            optionIndex = 0;
        }
        else if(optionIndex < 0)
        {
            optionIndex = optionsOBJ.Length - 1;
        }
        // Stored without PlayerPrefs.Save; CheckOption then reads it back and redraws.
        PlayerPrefs.SetInt(preferenceID, optionIndex);
        CheckOption();
    }
}
