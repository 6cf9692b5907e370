/*
 * Acts as a touch button for one language. It sizes and places its GUITexture from fractions of
 * the screen. When a touch is released over it, it saves its languageID as the Language preference
 * and sends LanguageSelected to introManagerObj. Every frame it re-reads that preference and shows
 * the highlighted texture only while the stored value equals its own ID.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIMainMenuLanguageButtonIntro : MonoBehaviour
{
    public AudioClip buttonClickedAudio;

    public float rappLargSchermo;

    public float larghezza;

    public float altezza;

    /// <summary>
    /// Index 0 is the normal look. Index 1 is shown when this language is the stored choice.
    /// </summary>
    public Texture2D[] languageGUI;

    public int language;

    public int languageID;

    public float rappAltLarg;

    public float rappSchermoXPos;

    public float rappSchermoYPos;

    public float xPos;

    public float yPos;

    public int adHeight;

    public GameObject introManagerObj;

    public virtual void Start()
    {
        language = PlayerPrefs.GetInt("Language", 0);

        if (language == languageID)
            GetComponent<GUITexture>().texture = languageGUI[1];
        else
            GetComponent<GUITexture>().texture = languageGUI[0];

        // Width is a fraction of the screen width, and height follows from width through the
        // ratio. On a 1000-pixel-wide screen with fractions 0.2 and 0.5, the button is 200 by 100.
        larghezza = Screen.width*rappLargSchermo;
        altezza = larghezza*rappAltLarg;
        xPos = Screen.width*rappSchermoXPos;
        yPos = Screen.height*rappSchermoYPos;

        // Centres the rectangle on xPos, yPos and then moves it down by adHeight pixels.
        GetComponent<GUITexture>().pixelInset = new Rect(xPos - larghezza/2, yPos - altezza/2 - adHeight,
            larghezza, altezza);
    }

    public virtual void Update()
    {
        // Only the position is refreshed each frame; the size stays as Start computed it.
        xPos = Screen.width*rappSchermoXPos;
        yPos = Screen.height*rappSchermoYPos;
        GetComponent<GUITexture>().pixelInset = new Rect(xPos - larghezza/2, yPos - altezza/2 - adHeight, larghezza,
            altezza);

        foreach (Touch touch in Input.touches)
        {
            // Touches over the button that have not ended are skipped. Only a touch that ends over
            // it counts as a tap.
            if (GetComponent<GUITexture>().HitTest(touch.position) && touch.phase != TouchPhase.Ended)
                continue;
            if (GetComponent<GUITexture>().HitTest(touch.position) && touch.phase == TouchPhase.Ended)
            {
                PlayerPrefs.SetInt("Language", languageID);
                introManagerObj.SendMessage("LanguageSelected");
            }
        }

        CheckLanguageTexture();
    }

    public virtual void CheckLanguageTexture()
    {
        language = PlayerPrefs.GetInt("Language", 0);

        if (language == languageID)
            GetComponent<GUITexture>().texture = languageGUI[1];
        else
            GetComponent<GUITexture>().texture = languageGUI[0];
    }
}
