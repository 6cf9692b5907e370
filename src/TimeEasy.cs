using UnityEngine;

public class TimeEasy : MonoBehaviour{

	public static float currentPlayingTime;
	public float levelPlayingTime;

	public GameObject gameStateObj;

	void Awake(){
		currentPlayingTime = levelPlayingTime;
	}

	void Update(){
		// Counts down only during play. A timeScale of 0 also makes deltaTime 0.
		if(GameState.isPlaying && currentPlayingTime > 0){
			currentPlayingTime -= Time.deltaTime;
		}

		// The time is clamped at zero, and TimesOver is sent once: it ends the play.
		if(currentPlayingTime <= 0 && GameState.isPlaying){
			currentPlayingTime = 0;
			gameStateObj.SendMessage("TimesOver");
		}
	}

}
