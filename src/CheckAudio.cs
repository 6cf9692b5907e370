using UnityEngine;
using System.Collections;

/// <summary>
/// Mutes or unmutes all audio each frame from GameData.sounds.
/// </summary>
public class CheckAudio : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
	}

	// Update is called once per frame
	void Update ()
	{
        // The coroutine does all its work before its first yield, so each frame's call applies the
        // setting at once.
        StartCoroutine(CheckGamePause());
	}

    // Liga ou desliga o som conforme a opção 'sounds'
    IEnumerator CheckGamePause()
    {
        // Only a value of exactly 1 means sound on; any other value mutes.
        if (GameData.sounds == 1 && AudioListener.volume != 1)
        {
            AudioListener.volume = 1;
        }
        else if ((GameData.sounds != 1) && AudioListener.volume != 0)
        {
            AudioListener.volume = 0;
        }

        yield return null;
    }
}
