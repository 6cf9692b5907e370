/*
 * Trades cubes for hearts, one heart per heartCost cubes, buying as many as the cube total and
 * heart capacity allow; otherwise it opens the not-enough-cubes warning.
 */
using UnityEngine;

public class UseCubes : MonoBehaviour {
    public GameObject heartsWarning;
    public GameObject heartsManager;
    public GameObject cubesWarning;

    void Start () {
	
	}

    public void Clicked ()
    {
        // The total must be strictly more than the cost, so exactly heartCost cubes are not
        // enough.
        if (CubesManager.gameCubes > HeartsManager.heartCost)
        {
            // The do-while buys one heart before checking capacity, which is tested only in the
            // loop condition.
            do
            {
                Debug.Log("Un bel do while ;)");
                CubesManager.gameCubes -= HeartsManager.heartCost;
                HeartsManager.currentHearts += 1;
                // Tells the hearts object to refresh after each heart bought.
                heartsManager.SendMessage("ReloadHearts");
                PlayerPrefs.SetInt("TotalCubes", CubesManager.gameCubes);
            }
            while (CubesManager.gameCubes > HeartsManager.heartCost && (HeartsManager.currentHearts < HeartsManager.heartsCapacity));
            // The heart count is stored once after the loop, then both values are saved together.
            PlayerPrefs.SetInt("HeartsAmount", HeartsManager.currentHearts);
            PlayerPrefs.Save();
        }
        else
        {
            cubesWarning.SendMessage("Open");
        }
    }
}
