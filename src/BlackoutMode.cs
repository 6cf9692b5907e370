using UnityEngine;

/// <summary>
/// This script is a part of the obstacle game, it will create a blackout of the game with a strobe
/// effect whenever it is started. This is to increase the difficulty of the game.
/// </summary>
public class BlackoutMode : MonoBehaviour
{
	public int blackoutFlashLimit = 10;
	public float lightIntensitySpeed;
	public bool lowingLight = true;
	public int i;
	public bool blackout;
	public int blackoutFlashCount;
	public float blackoutTime;
	public float blackoutTimeLimit;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!GameState.gameOver) {
			//This will make the game to flash the strobo effect based on the time setted, the limit of flashes and the speeds
			if (blackout) {
				// The blackout lasts blackoutTime seconds from StartBlackout, whatever the flash
				// count.
				if (Time.time < blackoutTimeLimit) {
					if (blackoutFlashCount < blackoutFlashLimit) {
						// Each strobe swings down to 0.1 and back up to 0.9. A flash is counted
						// only when the rise completes.
						if (gameObject.GetComponent<Light>().intensity > 0.1 && lowingLight) {
							gameObject.GetComponent<Light>().intensity -= Time.deltaTime * lightIntensitySpeed;
						} else {
							if (gameObject.GetComponent<Light>().intensity < 0.9) {
								gameObject.GetComponent<Light>().intensity += Time.deltaTime * lightIntensitySpeed;
								lowingLight = false;
							} else {
								lowingLight = true;
								blackoutFlashCount++;
							}
						}
					} else {
						// After the flash limit, the light fades at a fifth of the speed until the
						// time runs out.
						if (gameObject.GetComponent<Light>().intensity > 0) {
							gameObject.GetComponent<Light>().intensity -= Time.deltaTime * lightIntensitySpeed / 5;
						}
					}
				} else {
					blackout = false;
				}
			} else {
				// Outside a blackout the light recovers toward 1 at a fifth of the speed.
				if (gameObject.GetComponent<Light>().intensity < 1) {
					gameObject.GetComponent<Light>().intensity += Time.deltaTime * lightIntensitySpeed / 5;
				}
			}
		} else {
			// On game over the light dims at a tenth of the speed, then is held at 0.12.
			if (gameObject.GetComponent<Light>().intensity > 0.15) {
				gameObject.GetComponent<Light>().intensity -= Time.deltaTime * lightIntensitySpeed / 10;
			} else {
				gameObject.GetComponent<Light>().intensity = 0.12f;
			}
		}
	}
	
	//Will start the blackout
	public void StartBlackout ()
	{
		// Calls during a running blackout are ignored, so they neither extend it nor reset the
		// flash count.
		if (!blackout) {
			blackoutFlashCount = 0;
			blackoutTimeLimit = Time.time + blackoutTime;
			blackout = true;
		}
	}
}
