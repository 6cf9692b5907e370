/*
 * Trades cubes for hearts on click. Each pass takes heartCost cubes, adds a heart, has
 * HeartsManager save it and stores the new cube total. The warning is hidden afterwards.
 */
using UnityEngine;

public class UseCubesGame : MonoBehaviour {

	public GameObject warningObj;
	public GameObject heartsManager;

	// Use this for initialization
	void Start () {
	
	}

	public void Clicked(){
		Debug.Log("Sono dentro yoooo");
		if(GameState.totalCubes > HeartsManager.heartCost){
			Debug.Log("E pure qui dentro, oh yeah");
			// The first pass checks only the cube amount. For example, 350 cubes at 100 each buy
			// three hearts and leave 50, unless capacity is reached first. Exactly 100 cubes buy
			// nothing.
			do{
				Debug.Log("Un bel do while ;)");
				GameState.totalCubes = GameState.totalCubes - HeartsManager.heartCost;
				HeartsManager.currentHearts++;
				heartsManager.SendMessage("ReloadHearts");
				PlayerPrefs.SetInt("TotalCubes", GameState.totalCubes);
			}while(GameState.totalCubes > HeartsManager.heartCost && HeartsManager.currentHearts < HeartsManager.heartsCapacity);
			warningObj.SendMessage("ShowHide", false);
		}
	}
}
