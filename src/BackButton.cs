/*
 * Clicking asks the camera object to go back by sending it a "PreviousPosition" message.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {
    public GameObject cameraObj;

    void Start()
    {

    }

    public void Clicked()
    {
        cameraObj.SendMessage("PreviousPosition");
    }
}
