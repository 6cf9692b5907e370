using UnityEngine;

public class VisibilityController : MonoBehaviour {

	private void OnBecameInvisible ()
    {
        // Called when the renderer leaves every camera; no life is lost during restart or respawn.
        if (!GameManager.isRestart && !GameManager.instance.isRespawn) // when the cube fall off the platform, it reduce one life
        {
            StartCoroutine(LifeManager.instance.ReduceLife());
        }
	}
}
