/*
 * Refills hearts over real time, using a timestamp saved in PlayerPrefs as a binary DateTime
 * string. CheckHearts loads the count and capacity and adds one heart per elapsed interval (five
 * minutes, or two and a half with the boost). It then sets the saved time so the next heart is due
 * when the HeartsLoading countdown ends. ReloadHearts saves a changed count, restarts the interval
 * at now and runs the check again.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeartsManager : MonoBehaviour {
	/// <summary>
	/// Cubes charged per heart, read by UseCubesGame.
	/// </summary>
	public static int heartCost = 100;
	public static int currentHearts;
	public static int heartsCapacity;
	public int heartsBoost;

	public TextMesh heartsCounter;
	public GameObject heartsLoading;

	private System.DateTime currentDate;
	private System.DateTime oldDate;
	private System.TimeSpan difference;
	private System.TimeSpan heartsLoadingDuration;
	private System.TimeSpan heartsBoostLoadingDuration;
	private System.TimeSpan currentHeartsLoadingDuration;

	private int hoursDifference;
	private int minutesDifference;
	private int secondsDifference;

	void Awake(){
		CheckHearts();
	}

	public void ReloadHearts(){
		PlayerPrefs.SetInt("HeartsAmount", currentHearts);
		
		currentDate = System.DateTime.Now;
		oldDate = currentDate;
		// Restarting the timestamp at now discards any partly elapsed interval.
		PlayerPrefs.SetString("SystemDateHeartsString", System.DateTime.Now.ToBinary().ToString());

		heartsCounter.text = currentHearts.ToString() + "/" + heartsCapacity.ToString();
		CheckHearts();
	}

	public void CheckHearts(){
		// A first run starts with 5 of 5 hearts.
		currentHearts = PlayerPrefs.GetInt("HeartsAmount", 5);
		heartsCapacity = PlayerPrefs.GetInt("HeartsCapacity", 5);
        heartsCounter.text = currentHearts.ToString() + "/" + heartsCapacity.ToString();
		heartsBoost = PlayerPrefs.GetInt("HeartsBoost", 0);


		if(currentHearts < heartsCapacity){
			
			Debug.Log("Sono entrato in sta merda di roba, vediamo se combiniamo qualcosa!");
			
			currentDate = System.DateTime.Now;
			
			if(PlayerPrefs.HasKey("SystemDateHeartsString") && currentHearts < heartsCapacity){
				long temp = System.Convert.ToInt64 (PlayerPrefs.GetString("SystemDateHeartsString"));
				oldDate = System.DateTime.FromBinary(temp);
			}else{
				// Without a saved time, the interval starts now.
				oldDate = currentDate;
				PlayerPrefs.SetString("SystemDateHeartsString", System.DateTime.Now.ToBinary().ToString());
			}
			
			// For example, 2 of 5 hearts and 12 minutes elapsed without the boost: the loop
			// removes 5 minutes twice, giving 4 hearts and 2 minutes left over. The countdown
			// becomes 5:00 - 2:00 = 180 seconds. An elapsed time of exactly 5:00 adds nothing,
			// because the comparison is strict.
			difference = currentDate.Subtract(oldDate);

			minutesDifference = difference.Minutes;
			Debug.Log("minutesDifference: " + minutesDifference);

			secondsDifference = difference.Seconds;
			Debug.Log("secondsDifference: " + secondsDifference);

			heartsBoostLoadingDuration = new System.TimeSpan(0, 2, 30);
			heartsLoadingDuration = new System.TimeSpan(0, 5, 0);
			if(heartsBoost == 1){
				currentHeartsLoadingDuration = heartsBoostLoadingDuration;
			}else{
				currentHeartsLoadingDuration = heartsLoadingDuration;
			}

			Debug.Log("tankCapacity-currentFuel: " + (heartsCapacity - currentHearts));

			Debug.Log("difference: " + difference);
			// Each full interval adds one heart and saves the refill time as now. While hearts are
			// still short, the leftover moves it back below, so the next heart comes when the
			// countdown ends.
			while(currentHearts < heartsCapacity && difference > currentHeartsLoadingDuration){
				Debug.Log("Aumenta la benza di una tacca!");
				difference = difference.Subtract(currentHeartsLoadingDuration);
				currentHearts++;
				PlayerPrefs.SetInt("HeartsAmount", currentHearts);
				
				currentDate = System.DateTime.Now;
				oldDate = currentDate;
				PlayerPrefs.SetString("SystemDateHeartsString", System.DateTime.Now.ToBinary().ToString());
			}
			heartsCounter.text = currentHearts.ToString() + "/" + heartsCapacity.ToString();

			if(currentHearts < heartsCapacity){
				heartsLoading.SetActive(true);
				System.TimeSpan tempDifference = currentHeartsLoadingDuration.Subtract(difference);
				float remainingSeconds = (tempDifference.Minutes*60) + tempDifference.Seconds;
				// Saving now minus the leftover keeps the partial progress across sessions.
				PlayerPrefs.SetString("SystemDateHeartsString", currentDate.Subtract(difference).ToBinary().ToString());
				heartsLoading.SendMessage("HeartsLoadTime", remainingSeconds);
			}else{
				heartsLoading.SetActive(false);
			}
		}else{
			heartsLoading.SetActive(false);
		}
    }
	// Update is called once per frame
	void Update () {
	
	}
}
