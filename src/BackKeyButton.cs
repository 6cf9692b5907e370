/*
 * Each frame, releasing the Escape key sends "PreviousPosition" to the camera object, like the
 * on-screen back button.
 */
using UnityEngine;

public class BackKeyButton : MonoBehaviour {
    public GameObject cameraObj;

    void Start()
    {

    }

    void Update ()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            cameraObj.SendMessage("PreviousPosition");
        }
    }
}
