/*
 * Counts down the time until the next heart and shows it as mm:ss. HeartsManager sets the starting
 * value through HeartsLoadTime, and this script asks it to CheckHearts when the count reaches
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeartsLoading : MonoBehaviour {

	public float heartsLoadTime;
	public int currentLoadTime;
	private int minutes;
	private int seconds;

	public TextMesh timeText;
	public string timeToShow;

	public GameObject heartsManager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// When the time scale is 0.9 or lower, the object deactivates itself instead of counting.
		if(Time.timeScale > 0.9){
			if(heartsLoadTime>0){
				heartsLoadTime-=Time.deltaTime;
				// The remaining time is truncated to whole seconds. For example, 149.7 gives 149,
				// shown as 02:29.
				currentLoadTime = (int)heartsLoadTime;
				minutes = currentLoadTime/60;
				seconds = currentLoadTime - 60 * minutes;
				StringUpdate();
			}else{
				// This is sent on every frame while the time stays at zero or below.
				heartsManager.SendMessage("CheckHearts");
			}
		}else{
			gameObject.SetActive(false);
		}
	}

	void StringUpdate(){
		if(minutes<10){
			timeToShow = "0" + minutes + ":";
		}else{
			timeToShow = minutes + ":";
		}

		if(seconds<10){
			timeToShow = timeToShow + "0" + seconds;
		}else{
			timeToShow += seconds;
		}

		timeText.text = timeToShow;
	}

	public void HeartsLoadTime(float newLoadTime){
		heartsLoadTime = newLoadTime;
	}
}
