using UnityEngine;

public class DynamicUpdate : MonoBehaviour {

	public GameObject dynamicUpdateObj;
	public int versionCode;

	//Add coins if wanted in certain updates
	public int addCoins;
	public bool canAddCoins;

	// Use this for initialization
	void Start () {
		// The new version code is stored first, so the notice and the optional credit bonus appear
		// once per version, one second after start.
		if(PlayerPrefs.GetInt("VersionCode", 0)!=(versionCode)){
			PlayerPrefs.SetInt("VersionCode", versionCode);
			Invoke("ShowUpdates", 1);
		}
	}

	void ShowUpdates(){
		dynamicUpdateObj.SendMessage("Open");
		if(canAddCoins){
			MineGameDataManager.AddCredits(addCoins);
		}
	}
}
