/*
 * Shows all direct children when GraphicsQuality is 1 or more and hides them at 0. This runs at
 * Start and on each CheckPlayerOptions notification.
 */
using UnityEngine;

public class LandscapeManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this, "CheckPlayerOptions");
		CheckPlayerOptions();
	}

	public void CheckPlayerOptions(){
		if(PlayerPrefs.GetInt("GraphicsQuality", 1)>=1){
			foreach(Transform child in transform){
				// Only children whose active state differs are changed.
				if(child.gameObject.activeSelf!=true){
					child.gameObject.SetActive(true);
				}
			}
		}else{
			foreach(Transform child in transform){
				if(child.gameObject.activeSelf!=false){
					child.gameObject.SetActive(false);
				}
			}
		}
	}
}
