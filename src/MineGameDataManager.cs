using UnityEngine;

/// <summary>
/// Adds credits to the saved cube total; a negative amount pays for something.
/// </summary>
public class MineGameDataManager {

	public static void AddCredits(int amount) {
		// 300 is the starting amount when nothing is saved, as CubesManager reads it.
		CubesManager.gameCubes = PlayerPrefs.GetInt("TotalCubes", 300) + amount;
		PlayerPrefs.SetInt("TotalCubes", CubesManager.gameCubes);
		PlayerPrefs.Save();

		// Shows the change where the scene has a coins label.
		if (AddGameCoins.objTextMesh) {
			AddGameCoins.AddVisibleCoins(amount);
		}
	}
}
