/*
 * Keeps the menu and game-state flags. Pausing or a game over shows a menu tinted with the current
 * platform colour and freezes time, while resuming hides it and lets the player move. A game over
 * sets the static isRestart, which survives the scene reload that PlayGame starts, so the next
 * Awake calls RestartGame and skips the menu.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager instance;
	public bool isGameOver;
	public static bool isRestart;
	public bool isRespawn;

	public bool isMainMenu = true;

	public GameObject buttons;
	public TextMesh buttonPlayText;
	public Transform playerT;
	public Renderer menuBG;


	void Awake ()
	{
		instance = this;

		if (!buttons) {
			buttons = GameObject.Find ("Buttons");
		}
		
		if (!buttonPlayText) {
			buttonPlayText = GameObject.Find ("ButtonPlay").GetComponent<TextMesh> ();
		}

		if (isRestart) {
			RestartGame ();
		}
	}


	public void PlayGame ()
	{
		if (isGameOver) {
			// A scene reload happens only after a game over; otherwise Play just closes the pause
			// menu.
			Application.LoadLevel (Application.loadedLevel);
		} else {
			ResumeGame ();
		}
	}

	public void PauseGame ()
	{
		buttonPlayText.text = "Resume";
		EnableMainMenuButtons ();
	}

	void ResumeGame ()
	{
		DisableMainMenuButtons ();
		PlayerController.canPlayerMove = true;
	}

	void RestartGame ()
	{
		DisableMainMenuButtons ();
		isRestart = false;
		PlayerController.canPlayerMove = true;
	}

	public void GameOver ()
	{
		buttonPlayText.text = "Play";
		EnableMainMenuButtons ();

		isGameOver = true;
		isRestart = true;
		PlayerController.canPlayerMove = false;
	}

	public void QuitGame ()
	{
		Application.Quit ();
	}

	public void RespawnCharacter ()
	{
		// This stops the camera from scrolling until SetCameraPoisiton has eased it to the target,
		// which then re-enables scrolling.
		CameraController.instance.isPlayerRespawn = true;

		playerT.position = PlayerController.instance.respawnPoint;
		PlayerController.canPlayerMove = true;
	}

	void EnableMainMenuButtons ()
	{
		menuBG.material.color = new Color (PlatformManager.instance.currentPlatformColor.r,
			PlatformManager.instance.currentPlatformColor.g,
			PlatformManager.instance.currentPlatformColor.b, 0.8f);
		menuBG.enabled = true;
		// A time scale of zero makes Time.deltaTime zero, so camera scrolling and time-based
		// scoring stop while the menu is shown.
		Time.timeScale = 0;
		buttons.SetActiveRecursively (true);
		isMainMenu = true;
	}

	void DisableMainMenuButtons ()
	{
		menuBG.enabled = false;
		Time.timeScale = 1;
		buttons.SetActiveRecursively (false);
		isMainMenu = false;
	}
}
