/*
 * Opens a URL and, on the first click only, adds visitReward to the cube total, with a flag under
 * preferenceID marking it as claimed.
 */
using UnityEngine;

public class URLReward : MonoBehaviour {
    public int visitReward;
    public string URLToVisit;
    public string preferenceID;

    void Start() {

    }

    public void Clicked ()
    {
        // A flag of 0, or none, means the reward is unclaimed; with 300 cubes and visitReward 50,
        // the first click makes 350 and later clicks add nothing.
        if (PlayerPrefs.GetInt(preferenceID, 0) == 0)
        {
            PlayerPrefs.SetInt(preferenceID, 1);
            CubesManager.gameCubes += visitReward;
            PlayerPrefs.SetInt("TotalCubes", CubesManager.gameCubes);
            PlayerPrefs.Save();
        }
        // The URL opens on every click, whether or not the reward was given.
        Application.OpenURL(URLToVisit);
    }
}
