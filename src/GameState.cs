/*
 * Runs one round. Awake resets the static round flags and loads stored totals. StartGame enables
 * movement for the player and, in multiPlayerPC mode, for the enemies. Each frame Update ranks the
 * player by z position. The round ends through TimesOver, GameWin or GameOver, which save the cube
 * total, submit the best score and spawn the ad object 2.5 seconds later. Static fields let other
 * scripts read the round's state.
 */
using UnityEngine;

public class GameState : MonoBehaviour {
	public static bool gameOver;
	public static bool gameWin;
	public static int totalCubes;
	public static int levelRecord;
	public static bool isPlaying;

	public bool multiPlayerPC;

	public static GameObject firstPlayer;
	public static GameObject lastPlayer;
	public static int playerPosition = 1;

	public GameObject playerCube;
	public GameObject[] enemiesCube;

	public int deadEnemies;
	public static int enemiesAlive;

	private int totalPlayers;

	public string recordID;
	public static bool isPaused;

	public GameObject chartboostObj;
	public GameObject checkRemoveAds;
	public GameObject playServiceManager;
	public string leaderboardID;
	public static string currentLeaderboardID;

	void Awake(){
		CubeMovements.cubeScore = 0;
		gameOver = false;
		isPlaying = false;
		gameWin = false;
		isPaused = false;
		// A first run with no saved total starts at 300 cubes.
		totalCubes = PlayerPrefs.GetInt("TotalCubes", 300);
		levelRecord = PlayerPrefs.GetInt(recordID, 0);
		lastPlayer = playerCube;
		enemiesAlive = enemiesCube.Length;
		totalPlayers = enemiesAlive + 1;
		currentLeaderboardID = leaderboardID;
		// When none is assigned in the Inspector, the manager is found by the MinePlayService tag.
		if(!playServiceManager){
			playServiceManager = GameObject.FindGameObjectWithTag("MinePlayService").gameObject;
		}
	}

	void Update(){
		if(isPlaying && !gameOver && !gameWin && multiPlayerPC){
			GameObject tempPlayer = playerCube;
			// Position starts at last place and moves up one for each enemy that is destroyed or
			// has a lower z than the player. For example, with 4 players, one enemy destroyed and
			// one behind in z gives 4 - 2 = 2nd.
			playerPosition = totalPlayers;
			deadEnemies = 0;
			for(int i=0;i<enemiesCube.Length;i++){
				// Destroyed enemies show up as null entries in the array.
				if(enemiesCube[i]!=null){
					if(enemiesCube[i].transform.position.z < tempPlayer.transform.position.z){
						tempPlayer = enemiesCube[i];
					}
					if(enemiesCube[i].transform.position.z < playerCube.transform.position.z){
						playerPosition--;
					}	
				}else{
					playerPosition--;
					deadEnemies++;
				}
			}

			enemiesAlive = enemiesCube.Length - deadEnemies;

			Debug.Log("deadEnemies: " + deadEnemies);
			Debug.Log("enemiesCube.Length: " + enemiesCube.Length);
			// When every enemy is gone, the round is won. GameWin clears isPlaying, so this check
			// stops on the next frame.
			if(deadEnemies == enemiesCube.Length){
				Debug.Log("Lol?");
				GameWin();
			}

			lastPlayer = tempPlayer;

			// The rearmost cube is told to Sprint unless it is the player.
			if(lastPlayer != playerCube){
				lastPlayer.SendMessage("Sprint");
			}		
		}
	}

	public void StartGame(){
		isPlaying = true;
		playerCube.GetComponent<CubeMovements>().enabled = true;
		if(multiPlayerPC){
			for(int i=0;i<enemiesCube.Length;i++){
				enemiesCube[i].GetComponent<AIMovements>().enabled = true;
			}
		}
	}

	/// <summary>
	/// When time runs out, only first place wins.
	/// </summary>
	public void TimesOver(){
		if(playerPosition==1){
			GameWin();
		}else{
			GameOver();
		}
	}

	public void GameOver(){
		isPlaying = false;
		PlayerPrefs.SetInt("TotalCubes", totalCubes);

		//Submit score in Play Service
		if(CubeMovements.cubeScore > levelRecord){
			PlayerPrefs.SetInt(recordID, CubeMovements.cubeScore);
			playServiceManager.SendMessage("SubmitScore", CubeMovements.cubeScore);
		}else{
			playServiceManager.SendMessage("SubmitScore", levelRecord);
		}

		//Play stupid ad:/
		Invoke("ShowAdVideo", 2.5f);
		isPlaying = false;
		gameOver = true;
	}

	public void GameWin(){
		isPlaying = false;
		PlayerPrefs.SetInt("TotalCubes", totalCubes);

		//Submit score in Play Service
		if(CubeMovements.cubeScore > levelRecord){
			PlayerPrefs.SetInt(recordID, CubeMovements.cubeScore);
			playServiceManager.SendMessage("SubmitScore", CubeMovements.cubeScore);
		}else{
			playServiceManager.SendMessage("SubmitScore", levelRecord);
		}
		
		//Play stupid ad:/
		Invoke("ShowAdVideo", 2.5f);
		// A win also sets gameOver, so code that checks only gameOver treats a win as ended too.
		gameOver = true;
		gameWin = true;
	}

	/// <summary>
	/// Spawns the checkRemoveAds prefab at the origin. What it shows depends on that prefab.
	/// </summary>
	public void ShowAdVideo(){
		Instantiate(
			checkRemoveAds,
			Vector3.zero,
			Quaternion.identity
			);
	}
}
