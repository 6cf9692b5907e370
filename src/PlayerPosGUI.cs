using UnityEngine;

public class PlayerPosGUI : MonoBehaviour {

    public TextMesh textMesh;
    int totalPlayers;

    // Use this for initialization
    void Start()
    {
        // The count includes the player, so the rank reads position/(enemies alive + 1).
        totalPlayers = GameState.enemiesAlive+1;
    }

    // Update is called once per frame
    void Update()
    {
        textMesh.text = GameState.playerPosition.ToString() + "/" + (GameState.enemiesAlive+1).ToString();
    }
}
