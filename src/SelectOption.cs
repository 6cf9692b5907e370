/*
 * Reads the stored option index for preferenceID, 0 when none is saved, when it starts.
 */
using UnityEngine;

public class SelectOption : MonoBehaviour {
    public string preferenceID;

    private int optionIndex;

    //--------------------
    // Use this for initialization
    //-------------------------
    void Start () {
        optionIndex = PlayerPrefs.GetInt(preferenceID, 0);
    }

    public void SumOption(int addValue)
    {

    }
}
