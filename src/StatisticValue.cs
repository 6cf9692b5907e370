/*
 * Finds the Text component when none is assigned, then calls UpdateValue one second after Start
 * and one second after each OnEnable, branching on statisticID.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatisticValue : MonoBehaviour {
	public string statisticID;
	public string statisticValue;
	public Text textValue;

	void Awake(){
		if(!textValue){
			textValue = gameObject.GetComponent<Text>();
		}
	}

	void Start () {
		// OnEnable also runs before Start on first activation, so UpdateValue is scheduled twice
		// at that point.
		Invoke("UpdateValue", 1);
	}

	void OnEnable(){
		Invoke("UpdateValue", 1);
	}

	private void UpdateValue(){
		switch(statisticID){
		case "TotalShots":

			break;
		case "TotalSpentCoins":
			
			break;
		case "TotalEarnedCoins":
			
			break;
		case "TotalStars":
			
			break;
		case "TotalHoleInOne":
			
			break;
		case "TotalPlayingTime":
			
			break;
			
			
		case "lol":
			
			break;
			
		case "lool":
			
			break;
		}
		
	}

}
