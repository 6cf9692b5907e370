using UnityEngine;

public class EnemiesGUI : MonoBehaviour {

    public TextMesh textMesh;

    int totalEnemies;

    // Use this for initialization
    void Start () 
	{
        // The total is taken once at start, so the count reads alive/initial.
        totalEnemies = GameState.enemiesAlive;
	}
	
	// Update is called once per frame
	void Update () 
	{
        textMesh.text = GameState.enemiesAlive.ToString() + "/" + totalEnemies.ToString();
	}
}
