/*
 * Writes the stored best score for recordID into a 3D text label when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelRecord : MonoBehaviour
{
    public TextMesh recordText;
    public string recordID;

    void Awake()
    {
        // Shows 0 when nothing is stored under recordID.
        recordText.text = PlayerPrefs.GetInt(recordID, 0).ToString();
     }

    void Update()
    {

    }
}
