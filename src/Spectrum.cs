/*
 * Places numberOfObjects copies of prefab evenly on a circle of the given radius, then each frame
 * stretches the tagged cubes vertically by the audio spectrum.
 */
using UnityEngine;

public class Spectrum : MonoBehaviour
{
    public GameObject prefab;
    public GameObject[] cubes;
    public int numberOfObjects = 20;
    public float radius = 5f;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < numberOfObjects; i++)
        {
            // With 20 objects, each step is 18 degrees.
            float angle = i * Mathf.PI * 2f / numberOfObjects;
            Vector3 pos = new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle)) * radius;

            Instantiate(prefab, pos, Quaternion.identity);
        }

        // This finds every object tagged Cube in the scene, and the Update loop needs at least
        // numberOfObjects of them.
        cubes = GameObject.FindGameObjectsWithTag("Cube");

    }

    // Update is called once per frame
    void Update()
    {
        
        float[] spectrum = AudioListener.GetSpectrumData(64, 0, FFTWindow.Hamming);
        
        for (int i = 0; i < numberOfObjects; i++)
        {
            Vector3 newScale = cubes[i].transform.localScale;
            newScale.y = Mathf.Lerp(newScale.y, spectrum[i] * 50, Time.deltaTime * 20);
            cubes[i].transform.localScale = newScale;
        }
    }
}
