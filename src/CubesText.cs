/*
 * Each frame, writes the shared cube total into this object's TextMesh.
 */
using UnityEngine;

public class CubesText : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        // Looks up the TextMesh on every frame, so the text follows any change to the static
        // total.
        gameObject.GetComponent<TextMesh>().text = CubesManager.gameCubes.ToString();
    }
}
