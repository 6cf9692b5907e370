/*
 * Keeps the player's cube total in a static field, loaded from the "TotalCubes" preference, with
 * 300 when none is stored yet.
 */
using UnityEngine;

public class CubesManager : MonoBehaviour {
    public static int gameCubes;

    void Awake()
    {
        gameCubes = PlayerPrefs.GetInt("TotalCubes", 300);
    }

    void OnEnable()
    {
        // Reloaded each time the component is enabled, so changes stored by other code are picked
        // up.
        gameCubes = PlayerPrefs.GetInt("TotalCubes", 300);
    }

    public void UpdateCubes ()
    {
        // Stores the total without calling PlayerPrefs.Save.
        PlayerPrefs.SetInt("TotalCubes", gameCubes);
    }
}
