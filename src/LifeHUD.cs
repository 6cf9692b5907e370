/*
 * Sizes and places a GUITexture as fractions of the screen. Start picks the sixth texture and sets
 * the width from the screen width and the height from that width; Update recomputes only the
 * position each frame, so the size stays as Start set it.
 */
using UnityEngine;

[System.Serializable]
public class LifeHUD : MonoBehaviour
{
		public	float				rappLargSchermo;
		public	float				larghezza;
		public 	float				altezza;
		public	Texture2D[]			texturesGUI;
		public	int					language;
		public	float				rappAltLarg;
		public 	float				rappSchermoXPos, rappSchermoYPos;
		public	float 				xPos, yPos;
		public	int 				adHeight;
	
	
		public void  Start (){
			GetComponent<GUITexture>().texture =  texturesGUI[5];
			larghezza = Screen.width * rappLargSchermo;
			altezza = larghezza * rappAltLarg;
			xPos = (Screen.width * rappSchermoXPos);
			yPos = (Screen.height * rappSchermoYPos);
	
			// The y inset is negated and lowered by the height, so the top edge sits yPos pixels
			// below the anchor; with yPos 50 and height 40 the inset starts at -90.
			GetComponent<GUITexture>().pixelInset = new Rect(xPos,-yPos - altezza ,larghezza, altezza);
		}
		
		public void  Update (){
		
			xPos = (Screen.width * rappSchermoXPos);
			yPos = (Screen.height * rappSchermoYPos);
		
			GetComponent<GUITexture>().pixelInset = new Rect(xPos, -yPos - altezza,larghezza,altezza);
		
				
		}
}
