/*
 * Shows one toggle object as the sound setting, read from GameData at start; each select moves to
 * the next toggle, then stores the choice in GameData and saves it under the "Sounds" preference.
 */
using UnityEngine;

public class AudioTogglePref : MonoBehaviour {
    public int sounds;
    public int index;
    public GameObject[] toggles;

    void Start() {
        sounds = GameData.sounds;

        for (int i = 0; i < toggles.Length; i++)
        {
            if (i != sounds)
            {
                toggles[i].SetActive(false);
            }
        }
        // sounds must be a valid index into toggles.
        toggles[sounds].SetActive(true);
    }

    public void OnSelect ()
    {
        // Starts from this component's index field rather than from sounds, so with two toggles
        // and index 1, tempIndex 2 wraps to 0.
        int tempIndex = index + 1;

        if (tempIndex > (toggles.Length - 1))
        {
            tempIndex = 0;
        }

        for (int i = 0; i < toggles.Length; i++)
        {
            if (i != tempIndex)
            {
                toggles[i].SetActive(false);
            }
        }
        toggles[tempIndex].SetActive(true);
        sounds = tempIndex;
        GameData.sounds = sounds;
        PlayerPrefs.SetInt("Sounds", sounds);
        PlayerPrefs.Save();
    }
}
