/*
 * Holds player options as static fields that any script can read. Awake loads them from
 * PlayerPrefs and registers for the CheckPlayerOptions notification.
 */
using UnityEngine; 

public class GameData : MonoBehaviour {

	public static float garageInvokeDelay = 0.05f;
	public static int graphicsQuality = 2;
	public static int sounds = 1;
	public static int selectedModelValue;
	public static int playOffline;

	void Awake(){
		graphicsQuality = PlayerPrefs.GetInt("GraphicsQuality", 2);
		selectedModelValue = PlayerPrefs.GetInt("SelectedModelValue", 0);
		sounds = PlayerPrefs.GetInt("Sounds", 1);
		playOffline = PlayerPrefs.GetInt("PlayOffline", 0);

		NotificationCenter.DefaultCenter.AddObserver(this, "CheckPlayerOptions");
	}
	
	// Update is called once per frame
	void Update (){
	}

	/// <summary>
	/// Only graphics quality and sounds are refreshed here. The selected model and offline flag
	/// keep their Awake values.
	/// </summary>
	public void CheckPlayerOptions(){
		graphicsQuality = PlayerPrefs.GetInt("GraphicsQuality", 2);
		sounds = PlayerPrefs.GetInt("Sounds", 1);
	}
}
