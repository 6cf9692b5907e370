using UnityEngine;

/// <summary>
/// Tints the cube's renderer red on damage and green on a new life, then eases back to its own colour.
/// </summary>
public class CubeRendererColor : MonoBehaviour {

	public Color damageColor = Color.red;
	public Color lifeColor = Color.green;
	public float fadeSpeed = 2.0f;
	private Color originalColor;

	void Awake () {
		originalColor = GetComponent<Renderer>().material.color;
	}

	void Update () {
		GetComponent<Renderer>().material.color = Color.Lerp(GetComponent<Renderer>().material.color, originalColor, Time.deltaTime * fadeSpeed);
	}

	public void DamageColor () {
		GetComponent<Renderer>().material.color = damageColor;
	}

	public void LifeColor () {
		GetComponent<Renderer>().material.color = lifeColor;
	}
}
