/*
 * Holds one level's settings and reads the star count earned for it from the preferences.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelState : MonoBehaviour {
    public int levelNumber;
    public int levelStars;
    public int levelsToUnlock;

    public bool canPlay;

    public GameObject levelButtonOn;
    public GameObject levelButtonOff;

    void Awake ()
    {
        // levelNumber 4 builds the key "Level4Stars"; a level with nothing stored gets 0 stars.
        string stars = "Level" + levelNumber + "Stars";
        levelStars = PlayerPrefs.GetInt(stars, 0);
    }

    void Start ()
    {

    }
}
