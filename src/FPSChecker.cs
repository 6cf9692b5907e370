/*
 * Measures frames per second in one of two modes and draws the value near the top right of the
 * screen.
 */
using UnityEngine;

public enum option {PerSecond, Duration};

[System.Serializable]
public class FPSChecker : MonoBehaviour
{
	public	option 	PerSecond = option.PerSecond;
	private	int 	fps, fpsCount;
	private	float 	sec;
	public	float 	duration = 0.1f;
	private	float 	lastTime;
	
	public void Update ()
	{
		if(PerSecond == option.PerSecond){
			sec += Time.deltaTime;
			// deltaTime is scaled by timeScale, so comparing against timeScale makes this close to
			// one real second.
			if(sec >= 1 * Time.timeScale){
				sec = 0;
				fps = fpsCount;
				fpsCount = 0;
			}
			fpsCount++;
		}
		else
		{		
			if(lastTime >= duration){
				fpsCount = 0;
				// Estimates the rate from this frame alone: with deltaTime 0.02 and timeScale 1,
				// the loop counts about 50 steps.
				for(sec = 0; sec < 1 * Time.timeScale; fpsCount++ ) sec += Time.deltaTime;
				fps = fpsCount;
				lastTime = 0;
			}
			else lastTime += Time.deltaTime;
		}
	}
	
	public void OnGUI ()
	{
		int w = Screen.width - 100, h = 10;
		GUI.Label(new Rect(w,h,100,100), "fps: " + fps);
	}
}
