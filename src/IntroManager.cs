/*
 * Coordinates the intro scene through messages. ShowLanguageButtons reveals the two language
 * buttons. LanguageSelected hides them, records that the first run is done and calls LoadMainMenu.
 * LoadMainMenu shows the loading object and switches to the MainMenu scene.
 */
using System;
using UnityEngine;

[Serializable]
public class IntroManager : MonoBehaviour
{
    public GameObject[] languageButtonsObj;

    public GameObject introWarningObj;

    public GameObject introManager;

    public Texture2D[] loadingTexture;

    public int language;

    public GameObject loadingObj;

    public virtual void Start()
    {
    }

    public virtual void ShowLanguageButtons()
    {
        // Needs at least two entries in languageButtonsObj, and only the first two are toggled.
        languageButtonsObj[0].SetActive(true);
        languageButtonsObj[1].SetActive(true);
    }

    public virtual void LanguageSelected()
    {
        languageButtonsObj[0].SetActive(false);
        languageButtonsObj[1].SetActive(false);
        // RenretoIntro reads FirstTime, and a value of 1 makes later intros skip the buttons.
        PlayerPrefs.SetInt("FirstTime", 1);
        LoadMainMenu();
    }

    public virtual void LoadMainMenu()
    {
        loadingObj.SetActive(true);
        Application.LoadLevel("MainMenu");
    }
}
