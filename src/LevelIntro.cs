/*
 * Shows a 3-2-1-Go countdown when PlayIntroAnimation runs as a coroutine. Each text object is
 * shown and held, then plays IntroShrink and is hidden before the next one appears. StartGame is
 * sent while Go is still visible, just before it shrinks.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelIntro : MonoBehaviour
{
    public GameObject GameState;

    public GameObject threeText;

    public GameObject twoText;

    public GameObject oneText;

    public GameObject goText;

    public GameObject GameIntro;

    public GameObject gameStateObj;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// If every default clip lasts 0.5 seconds, each number takes 1.3 seconds, and StartGame fires
    /// 5.4 seconds after the start.
    /// </summary>
    public virtual IEnumerator PlayIntroAnimation()
    {
        threeText.SetActive(true);
        // Each stage waits for the length of its default clip and then 0.3 seconds before playing
        // IntroShrink.
        yield return new WaitForSeconds(threeText.GetComponent<Animation>().clip.length);
        yield return new WaitForSeconds(0.3f);
        threeText.GetComponent<Animation>().Play("IntroShrink");
        // This wait also uses the default clip's length, not the length of IntroShrink.
        yield return new WaitForSeconds(threeText.GetComponent<Animation>().clip.length);
        threeText.SetActive(false);
        twoText.SetActive(true);
        yield return new WaitForSeconds(twoText.GetComponent<Animation>().clip.length);
        yield return new WaitForSeconds(0.3f);
        twoText.GetComponent<Animation>().Play("IntroShrink");
        yield return new WaitForSeconds(twoText.GetComponent<Animation>().clip.length);
        twoText.SetActive(false);
        oneText.SetActive(true);
        yield return new WaitForSeconds(oneText.GetComponent<Animation>().clip.length);
        yield return new WaitForSeconds(0.3f);
        oneText.GetComponent<Animation>().Play("IntroShrink");
        yield return new WaitForSeconds(oneText.GetComponent<Animation>().clip.length);
        oneText.SetActive(false);
        goText.SetActive(true);
        yield return new WaitForSeconds(goText.GetComponent<Animation>().clip.length);
        // Go holds for a full second, compared with 0.3 seconds for each number.
        yield return new WaitForSeconds(1);
        // The message goes by name, so any component on gameStateObj with a StartGame method runs
        // it.
        gameStateObj.SendMessage("StartGame");
        goText.GetComponent<Animation>().Play("IntroShrink");
        yield return new WaitForSeconds(goText.GetComponent<Animation>().clip.length);
        goText.SetActive(false);
    }
}
