/*
 * Shows only the object for the saved language, and redraws whenever a "CheckPlayerOptions"
 * notification is posted.
 */
using UnityEngine;

public class GUI3DLanguage : MonoBehaviour {
    public GameObject[] optionsOBJ;
    public int optionIndex;

	void Awake () {
        // Registered in Awake, before any Start, so notifications posted by other components'
        // Start are still received.
        NotificationCenter.DefaultCenter.AddObserver (this, "CheckPlayerOptions");
	}

    void Start()
    {
        CheckPlayerOptions();
    }

    public void CheckPlayerOptions()
    {
        // Missing preference gives 0, the first object; an index outside the array leaves every
        // object hidden.
        optionIndex = PlayerPrefs.GetInt("Language", 0);
        for (int i = 0; i < optionsOBJ.Length; i++)
        {
            if(i == optionIndex)
            {
                optionsOBJ[i].SetActive(true);
            }
            else
            {
                optionsOBJ[i].SetActive(false);
            }
        }
    }
}
