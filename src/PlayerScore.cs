using UnityEngine;

public class PlayerScore : MonoBehaviour {

    public TextMesh playerScore;
    public TextMesh playerRecord;

    public string recordID;

    // Use this for initialization
    void Start () 
	{
        // The best score is read only once, at start, while the current score refreshes every
        // frame.
        playerRecord.text = PlayerPrefs.GetInt(recordID, 0).ToString();
	}
	
	// Update is called once per frame
	void Update () 
    {
        playerScore.text = CubeMovements.cubeScore.ToString();
	}
}
