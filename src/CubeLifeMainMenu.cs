/*
 * On a lost life, tints the cube's renderer object and spawns an explosion where the cube is.
 */
using System;
using UnityEngine;

[Serializable]
public class CubeLifeMainMenu : MonoBehaviour
{
    public int life;

    public int lifeLimit;

    public GameObject[] CubeLifeGUI;

    public int i;

    public GameObject cameraGUI;

    public GameObject cubeExplosion;

    public GameObject cubeRender;

    private GameObject gameStateObj;

    public CubeLifeMainMenu()
    {
        lifeLimit = 3;
    }

    public virtual void Start()
    {
    }

    public virtual void LoseLife()
    {
        // DamageColor goes by name to any component on cubeRender that defines it.
        cubeRender.SendMessage("DamageColor");
        Instantiate(cubeExplosion, transform.position, Quaternion.identity);
    }
}
