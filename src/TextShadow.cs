using UnityEngine;

/// <summary>
/// Keeps this TextMesh showing the same text as textObj, as a shadow copy.
/// </summary>
public class TextShadow : MonoBehaviour
{
    public TextMesh textObj;
    
    // Update is called once per frame
    void Update ()
    {
        // Copied every frame, so text changed later on textObj also appears here.
        GetComponent<TextMesh>().text = textObj.text;
    }
}
