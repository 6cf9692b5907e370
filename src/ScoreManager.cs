/*
 * Holds the running float score and refreshes the score, floor and bonus labels. CalculateScore
 * adds time-based points on each scrolling frame, and AddScore also takes fixed awards from
 * platforms, pickups and floor bonuses.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public static ScoreManager instance;

	public TextMesh scoreText;
	public TextMesh platformCountText;
	public TextMesh bonusText;

	public int bonus;

	public float currentScore;
	public float scoreMultiplier = 2;
	int bonusMultiplier = 10;


	void Awake ()
	{
		instance = this;
	}


	public void CalculateScore ()
	{
		if (PlayerController.canPlayerMove) {
			// With deltaTime 0.02, a multiplier of 2 and a rate of 3, a frame adds 0.12, or 0.24
			// when the truncated input y is negative. A y between -1 and 0 truncates to 0 and does
			// not double the points.
			if ((int)CameraController.instance.speedOnInput.y < 0) {
				AddScore (Time.deltaTime * scoreMultiplier * CameraController.instance.camDecreaseRate * 2);
			} else {
				AddScore (Time.deltaTime * scoreMultiplier * CameraController.instance.camDecreaseRate);
			}
			RefreshScoreLabel ();
		}
	}
	
	public void AddScore (float amount)
	{
		currentScore += amount;
		RefreshScoreLabel ();
	}
	
	public void RefreshScoreLabel ()
	{
		// The label shows the floored value, while fractions keep accumulating in currentScore.
		int score = Mathf.FloorToInt (currentScore);
		scoreText.text = "Score : " + score;
	}

	public void RefreshPlatformLabel ()
	{
		platformCountText.text = "Floor " + PlatformManager.instance.triggeredPlatformCount;
	}

	public int CalculateBonusScore ()
	{
		bonus = PlatformManager.instance.triggeredPlatformCount * bonusMultiplier;
		bonusText.text = "+" + bonus;
		bonusText.gameObject.GetComponent<Animation> ().Play ();
		return bonus;
	}

	public void AnimateScoreLabel ()
	{
		scoreText.gameObject.GetComponent<Animation> ().Play ("animGrowth");
	}
}
