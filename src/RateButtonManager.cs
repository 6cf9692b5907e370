using UnityEngine;

/// <summary>
/// Handles the three buttons of the rate window, chosen by buttonID set in the inspector.
/// </summary>
public class RateButtonManager : MonoBehaviour {

	public string buttonID;
	public GameObject objectToCall;
	public string actionClose;
	public GameObject internetWarning;
	
	//VARIABLES OF GLOBAL PUSHES
	private static System.Collections.Generic.Dictionary<string,int> so;
	public int actionReward = 500;
	
	// Use this for initialization
	void Start () {
	
	}
	
	//Called when the button is clicked
	public void Clicked () {
		// An unmatched buttonID does nothing, not even close the window.
		switch(buttonID){
			
		case "Rate":
			
			// Either internet flag being true is enough to open the store page.
			if(InternetManager.isInternetAvailable1 == true){
				Application.OpenURL("market://details?id=com.renreto.fpscam3dshooterhd"); 

				//It will close the window
				objectToCall.SendMessage(actionClose);
				
				//Totally removes the Rate option 'coz the player already rated the game.
				PlayerPrefs.SetInt("AlreadyRated", 1);
			}
			else if(InternetManager.isInternetAvailable2 == true){
				Application.OpenURL("market://details?id=com.renreto.fpscam3dshooterhd"); 

				//It will close the window
				objectToCall.SendMessage(actionClose);
				
				//Totally removes the Rate option 'coz the player already rated the game.
				PlayerPrefs.SetInt("AlreadyRated", 1);
			}
			else {
				//It will close the window
				objectToCall.SendMessage(actionClose);

				//Activate checkInternetWarning
				internetWarning.SendMessage("ShowHide", true);
			}	
		break;
		
		
		// Resetting RateCount to 0 means the prompt waits another full count of rounds before it
		// can show again.
		case "Later":
			
			//It will close the window
			objectToCall.SendMessage(actionClose);
			
			//Gives a new chance to see the rate option again
			PlayerPrefs.SetInt("RateCount", 0);
		break;
		
		// Saying No sets the same AlreadyRated flag as rating, so the prompt never returns.
		case "No":
			
			//It will close the window
			objectToCall.SendMessage(actionClose);
			
			//Totally removes the Rate option 'coz the player said 'No' for it
			PlayerPrefs.SetInt("AlreadyRated", 1);
		break;
		}
	}
}
