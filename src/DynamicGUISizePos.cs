using UnityEngine;

/// <summary>
/// Handles the different positions and sizes for different screens resolution
/// </summary>
public class DynamicGUISizePos : MonoBehaviour
{
	public float rappLargSchermo;	// Larghezza oggetto in proporzione allo schermo, i.e. 1/2.
	public float rappLargAlt;		// Larghezza su proporzione					
	public float larghezza;
	public float altezza;
	public float rappSchermoXPos;
	public float rappSchermoYPos;
	public float xPos;
	public float yPos;
	
	// Use this for initialization
	void Start ()
	{
		// Width is a fraction of the screen and height follows the ratio. A 1280 screen with 0.5
		// and ratio 2 gives 640 by 320. A ratio of zero gives an infinite height.
		larghezza = Screen.width*rappLargSchermo;
		altezza = larghezza /rappLargAlt;
		xPos = Screen.width*rappSchermoXPos;
		yPos = Screen.height*rappSchermoYPos;
		// Subtracting half the size centres the element on the given screen point.
		GetComponent<GUITexture>().pixelInset = new Rect(xPos-larghezza/2,yPos-altezza/2,larghezza, altezza);
	}
	void OnEnable()
	{
		// Recomputed on enable so a reactivated element fits the current screen.
		larghezza = Screen.width*rappLargSchermo;
		altezza = larghezza /rappLargAlt;
		xPos = Screen.width*rappSchermoXPos;
		yPos = Screen.height*rappSchermoYPos;
		GetComponent<GUITexture>().pixelInset = new Rect(xPos - larghezza / 2, yPos - altezza / 2, larghezza, altezza);
	}
}
