using UnityEngine;

public class QuitButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void Clicked()
    {
        // Application.Quit has no effect in the Unity editor.
        Application.Quit();
    }
}
