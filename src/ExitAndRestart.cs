/*
 * Holding Escape quits the application; otherwise a Menu key press reloads the current level.
 */
using UnityEngine;

[System.Serializable]
public class ExitAndRestart : MonoBehaviour
{
	
	public void  Start (){
		
	}
	
	public void  Update (){
		if(Input.GetKey(KeyCode.Escape)){
			Application.Quit();
		}else if(Input.GetKeyDown(KeyCode.Menu)){
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
