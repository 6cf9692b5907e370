/*
 * Replays this object's Animation once per second, starting immediately.
 */
using UnityEngine;

public class HeartBeatScript : MonoBehaviour 
{
    public Animation beatAnim;
		
	// Use this for initialization
	void Start ()
	{
		InvokeRepeating("HeartBeat", 0, 1);
    }

    void HeartBeat()
    {
        GetComponent<Animation>().Play();
    }
}
