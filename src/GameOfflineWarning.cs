/*
 * Shows a warning panel while InternetManager reports no connection and hides it when the
 * connection returns. Every second CheckPlayOffline updates canPlay, or removes the warning when
 * offline play is enabled. Update sends Open or Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOfflineWarning : MonoBehaviour {

	public float currentObjScale;
	public CanvasGroup objCanvas;

	public bool canPlay = true;

	public float smoothScale = 3;

	// Use this for initialization
	void Start () {
		currentObjScale = transform.localScale.x;

		InvokeRepeating("CheckPlayOffline", 1, 1);
	}

	void CheckPlayOffline(){
		if(GameData.playOffline != 0){
			Destroy(gameObject);
		}else if(InternetManager.isInternetAvailable1){
			canPlay = true;
		}else{
			canPlay = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(canPlay){
			// Exact equality means only a fully shown or fully hidden canvas triggers a message.
			if(objCanvas.alpha==1){
				gameObject.SendMessage("Close");
            }
		}else{
			if(objCanvas.alpha==0){
				gameObject.SendMessage("Open");
            }
		}
	}
}
