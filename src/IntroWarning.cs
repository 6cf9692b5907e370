/*
 * Fades a warning image in and out on this object's renderer, then loads the MainMenu scene. Start
 * makes the material transparent, and nothing fades until ShowWarning is called, which picks the
 * texture and starts ShowOn. ShowOn and ShowOff each set the showOn and showOff flags after half a
 * second, and Update moves alpha in whichever direction those flags select. LoadMainMenu skips the
 * fades and loads at once with the loading image.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class IntroWarning : MonoBehaviour
{
    public bool showOn;

    public bool showOff;

    public Texture2D[] warningTexture;

    public Texture2D[] loadingTexture;

    public int language;

    public bool touched;

    public bool showWarning;

    public virtual void Start()
    {
        Color color = GetComponent<Renderer>().material.color;
        color.a = 0;
        GetComponent<Renderer>().material.color = color;
    }

    /// <summary>
    /// Any touch is remembered, so the warning fades out only after the user has touched at least
    /// once.
    /// </summary>
    public virtual void Update()
    {
        // touchCount counts any finger on the screen, so a touch made during the fade-in already
        // sets touched.
        if (Input.touchCount > 0)
            touched = true;

        if (showWarning)
        {
            if (showOn)
            {
                Color color = GetComponent<Renderer>().material.color;
                // At 0.4 alpha per second, a full fade in either direction takes about 2.5
                // seconds.
                color.a += Time.deltaTime/2.5f;
                GetComponent<Renderer>().material.color = color;

                // Alpha stays above 0.99 while ShowOff waits, so a new ShowOff coroutine starts
                // each frame until one of them clears showOn.
                if (GetComponent<Renderer>().material.color.a > 0.99f)
                    StartCoroutine_Auto(ShowOff());
            }
            else if (showOff && touched)
            {
                Color color = GetComponent<Renderer>().material.color;
                color.a -= Time.deltaTime/2.5f;
                GetComponent<Renderer>().material.color = color;

                // When faded out, the same renderer shows the loading image at full opacity before
                // the scene load.
                if (GetComponent<Renderer>().material.color.a < 0.01f)
                {
                    GetComponent<Renderer>().material.mainTexture = loadingTexture[language];
                    color = GetComponent<Renderer>().material.color;
                    color.a = 1f;
                    GetComponent<Renderer>().material.color = color;
                    Application.LoadLevel("MainMenu");
                }
            }
        }
    }

    /// <summary>
    /// language indexes warningTexture and loadingTexture, so both need an entry for every stored
    /// language value.
    /// </summary>
    public virtual void ShowWarning()
    {
        language = PlayerPrefs.GetInt("Language", 0);
        GetComponent<Renderer>().material.mainTexture = warningTexture[language];
        showWarning = true;
        StartCoroutine_Auto(ShowOn());
    }

    public virtual void LoadMainMenu()
    {
        language = PlayerPrefs.GetInt("Language", 0);
        GetComponent<Renderer>().material.mainTexture = loadingTexture[language];
        Color color = GetComponent<Renderer>().material.color;
        color.a = 1f;
        GetComponent<Renderer>().material.color = color;
        Application.LoadLevel("MainMenu");
    }

    public virtual IEnumerator ShowOn()
    {
        yield return new WaitForSeconds(0.5f);
        showOn = true;
        showOff = false;
    }

    public virtual IEnumerator ShowOff()
    {
        yield return new WaitForSeconds(0.5f);
        showOff = true;
        showOn = false;
    }
}
