using UnityEngine;

public class GameOverScoreManager : MonoBehaviour 
{

    bool checkingScore;

    public TextMesh playerScore;
    public TextMesh playerRecord;
    public GameObject newRecordObj;
    public string recordID;


	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The flag makes the score check run only once per game over.
        if (GameState.gameOver && !checkingScore)
        {
            checkingScore = true;
            CheckGameOverScore();
        }	
	}

    void CheckGameOverScore()
    {
        //Aggiorno il punteggio di questa partita
        playerScore.text = CubeMovements.cubeScore.ToString();

        //Se ho fatto un record
        if (CubeMovements.cubeScore > GameState.levelRecord)
        {
            newRecordObj.SetActive(true);
        }

        //Aggiorno il punteggio del record
        playerRecord.text = PlayerPrefs.GetInt(recordID, 0).ToString();
    }
}
