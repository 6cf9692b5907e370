using System;
using UnityEngine;

[Serializable]
public class PlatformSpawner : MonoBehaviour
{
    public GameObject[] platformsVeryEasy;

    /// <summary>
    /// Picks uniformly; the int Range excludes its upper bound, so every index stays valid. An
    /// empty array throws here.
    /// </summary>
    public virtual void SpawnPlatform()
    {
        Instantiate(platformsVeryEasy[UnityEngine.Random.Range(0, platformsVeryEasy.Length)], transform.position, transform.rotation);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
