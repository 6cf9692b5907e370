/*
 * While GameState.isPlaying, each object in visualObj pulses with the audio being heard: every
 * frame its scale eases toward a resting size plus one spectrum band times scaleMult.
 */
using UnityEngine;

public class MineSpectrum : MonoBehaviour
{
    public GameObject[] visualObj;
    public Vector3[] originalScale;
    public float scaleMult = 0.5f;
    public float smoothTime = 2.0f;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < visualObj.Length; i++)
        {
            // originalScale needs at least as many entries as visualObj, and it stores half of
            // each starting scale as the resting size.
            originalScale[i].x = visualObj[i].transform.localScale.x * 0.5f;
            originalScale[i].y = visualObj[i].transform.localScale.y * 0.5f;
            originalScale[i].z = visualObj[i].transform.localScale.z * 0.5f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameState.isPlaying)
        {
            // This reads 64 bands from channel 0, and object i reads band i, so visualObj can hold
            // at most 64 objects.
            float[] spectrum = AudioListener.GetSpectrumData(64, 0, FFTWindow.Hamming);
            
            for (int i = 0; i < visualObj.Length; i++)
            {
                Vector3 newScale = visualObj[i].transform.localScale;
                // At 60 fps and smoothTime 2, each frame closes about 3% of the remaining gap.
                newScale.x = Mathf.Lerp(newScale.x, spectrum[i] * scaleMult + originalScale[i].x, Time.deltaTime * smoothTime);
                newScale.y = Mathf.Lerp(newScale.y, spectrum[i] * scaleMult + originalScale[i].y, Time.deltaTime * smoothTime);
                newScale.z = Mathf.Lerp(newScale.z, spectrum[i] * scaleMult + originalScale[i].z, Time.deltaTime * smoothTime);
                visualObj[i].transform.localScale = newScale;
            }
        }
        
    }
}
