using UnityEngine;

/// <summary>
/// Warning window: Open fades its CanvasGroup in to an alpha of exactly 1, Close out to exactly 0;
/// ShowHide does either, as a growing window's ShowHide does.
/// </summary>
public class CanvasWarning : MonoBehaviour {

	public bool open;
	public float fadeSpeed = 3;
	private CanvasGroup canvasGroup;

	void Awake () {
		canvasGroup = GetComponent<CanvasGroup>();
	}

	void Update () {
		if (open) {
			canvasGroup.alpha += Time.deltaTime * fadeSpeed;
			if (canvasGroup.alpha > 1) {
				canvasGroup.alpha = 1;
			}
		} else {
			canvasGroup.alpha -= Time.deltaTime * fadeSpeed;
			if (canvasGroup.alpha < 0) {
				canvasGroup.alpha = 0;
			}
		}
	}

	public void Open () {
		open = true;
	}

	public void Close () {
		open = false;
	}

	public void ShowHide (bool visible) {
		open = visible;
	}
}
