/*
 * Turns the camera's GlowEffect on only when the stored GraphicsQuality setting is 2 or more. The
 * setting is read at Start and again on each CheckPlayerOptions notification.
 */
using UnityEngine; 

public class CameraEffectsManager : MonoBehaviour {

	// Use this for initialization
	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver(this, "CheckPlayerOptions");
	}

	void Start () {
		// The default of 1 leaves glow off when no setting has been saved.
		if(PlayerPrefs.GetInt("GraphicsQuality", 1)>=2){
			gameObject.GetComponent<GlowEffect>().enabled = true;
		}else{
			gameObject.GetComponent<GlowEffect>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void CheckPlayerOptions(){
		if(PlayerPrefs.GetInt("GraphicsQuality", 1)>=2){
			gameObject.GetComponent<GlowEffect>().enabled = true;
		}else{
			gameObject.GetComponent<GlowEffect>().enabled = false;
		}
	}
}
