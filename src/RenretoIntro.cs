/*
 * Fades this object's material in and out as a splash screen and then hands control on. Start
 * makes the material transparent. Half a second later Update raises alpha to nearly 1, and after
 * another half second it lowers alpha to nearly 0. Finally it either asks introManagerObj for the
 * language buttons on a first run or has it load the main menu.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RenretoIntro : MonoBehaviour
{
    public bool showOn;

    public bool showOff;

    public GameObject introManagerObj;

    public Texture2D[] loadingTexture;

    public GameObject introWarningObj;

    public virtual void Start()
    {
        Color color = GetComponent<Renderer>().material.color;
        color.a = 0;
        GetComponent<Renderer>().material.color = color;
        // The half-second delays live in the coroutines, which only switch the showOn and showOff
        // flags that Update reads.
        StartCoroutine_Auto(ShowOn());
    }

    public virtual void Update()
    {
        if (showOn)
        {
            Color color = GetComponent<Renderer>().material.color;
            // Alpha grows by 1/2.5 per second, so a full fade-in takes about 2.5 seconds.
            color.a += Time.deltaTime/2.5f;
            GetComponent<Renderer>().material.color = color;

            if (GetComponent<Renderer>().material.color.a > 0.99f)
                StartCoroutine_Auto(ShowOff());
        }
        else if (showOff)
        {
            Color color = GetComponent<Renderer>().material.color;
            color.a -= Time.deltaTime/2.5f;
            GetComponent<Renderer>().material.color = color;

            // FirstTime stays 0 until IntroManager.LanguageSelected stores 1, so only a first run
            // gets the buttons.
            if (GetComponent<Renderer>().material.color.a < 0.01f)
                if (PlayerPrefs.GetInt("FirstTime", 0) == 0)
                    introManagerObj.SendMessage("ShowLanguageButtons");
                else
                    LoadMainMenu();
        }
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

    public virtual void LoadMainMenu()
    {
        introManagerObj.SendMessage("LoadMainMenu");
    }
}
