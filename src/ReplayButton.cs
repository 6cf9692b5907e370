using UnityEngine;

public class ReplayButton : MonoBehaviour {

    public string LevelName;
    public GameObject warningObj;

    // Use this for initialization
    void Start () {
		
	}


    /// <summary>
    /// Each replay uses one heart, and the new count is saved before the level loads.
    /// </summary>
    public void Clicked()
    {
        // With no hearts left, the level does not load and the warning object gets a ShowHide
        // message instead.
        if (HeartsManager.currentHearts > 0)
        {
            //Se ho abbastanze cuori, dispongo di meno cuori e riparto il livello
            HeartsManager.currentHearts--;
            PlayerPrefs.SetInt("HeartsAmount", HeartsManager.currentHearts);
            PlayerPrefs.Save();

            GameState.gameOver = false;
            GameState.isPlaying = false;
            Application.LoadLevel(LevelName);
        }
        else
        {
            //Avviso il giocatore che non ha abbastanza hearts per rigiocare
            Debug.Log("Non ho abbastanza hearts per giocare, devo aspettare :(");
            warningObj.SendMessage("ShowHide", true);
        }
    }
}
