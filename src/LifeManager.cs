/*
 * Tracks remaining lives with one indicator animation per life. Awake caches the indicators and
 * death sound; ReduceLife, run as a coroutine, freezes the player and camera, plays the current
 * indicator and sound, then hides it and decrements the count before asking GameManager to
 * respawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LifeManager : MonoBehaviour
{
    public static LifeManager instance;
    Transform t;

    public int lifeCount;

    public Animation[] lifeIndicators;

    AudioSource deathSound;

    private void Awake()
    {
        instance = this;

        t = transform;

        deathSound = GameObject.Find("DeathSound").GetComponent<AudioSource>();
        FillLifeIndicatorsArray();
    }

    void FillLifeIndicatorsArray()
    {
        // The bound is inclusive, so lifeCount 2 fills indices 0 to 2 from Life1 to Life3, and the
        // array needs lifeCount + 1 slots.
        for (int i = 0; i <= lifeCount; i++)
        {
            lifeIndicators[i] = t.Find("Life" + (i + 1)).GetComponent<Animation>();
        }
    }

    public IEnumerator ReduceLife()
    {
        lifeIndicators[lifeCount].Play();
        PlayerController.canPlayerMove = false;
        CameraController.instance.isCameraReady = false;

        // Play Death Sound
        deathSound.Play();

        // Waits for the clip to finish before hiding its indicator.
        yield return new WaitForSeconds(lifeIndicators[lifeCount].clip.length);

        lifeIndicators[lifeCount].gameObject.active = false;

        lifeCount--;
        if(lifeCount< 0)
        {
            GameManager.instance.GameOver();
        }
        GameManager.instance.RespawnCharacter();
    }

}
