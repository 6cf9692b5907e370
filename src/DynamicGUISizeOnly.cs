/*
 * Sizes this GUITexture once at start and keeps its position.
 */
using UnityEngine;

public class DynamicGUISizeOnly : MonoBehaviour {

    public float rappLargSchermo;
    public float rappLargAlt;
    public float larghezza;
    public float altezza;
	void Start () 
	{
        larghezza = Screen.width * rappLargSchermo;
        // Example: a 1000 px wide screen with a share of 0.2 gives 200 px wide, and a ratio of 2
        // gives 100 px tall.
        altezza = larghezza/rappLargAlt;


        GetComponent<GUITexture>().pixelInset = new Rect(GetComponent<GUITexture>().pixelInset.x, GetComponent<GUITexture>().pixelInset.y, larghezza, altezza);
	}
}
