/*
 * When online, moves the camera to the social menu and asks the play-service object to connect;
 * when offline, it shows the internet warning.
 */
using UnityEngine;

public class SimpleMenuButtonSocial : MonoBehaviour
{
    public GameObject cameraObj;
    public Transform newCameraPos;
    public GameObject internetWarning;
    public GameObject playServiceManager;

    void Start()
    {
        // Unity's object truth test is false for a missing or destroyed object, so a blank field
        // is filled from the scene.
        if(!playServiceManager)
        {
            // The scene then needs an object tagged "MinePlayService" when the field is left
            // empty.
            playServiceManager = GameObject.FindGameObjectWithTag("MinePlayService").gameObject;
        }
    }

    public void Clicked()
    {
        if (InternetManager.isInternetAvailable1)
        {
            // The camera move is sent before the connect request, so the menu changes whether or
            // not the connection succeeds.
            cameraObj.SendMessage("NewPosition", newCameraPos);
            playServiceManager.SendMessage("ConnectPlayService");
        }
        else if (InternetManager.isInternetAvailable2)
        {
            cameraObj.SendMessage("NewPosition", newCameraPos);
            playServiceManager.SendMessage("ConnectPlayService");
        }
        else
        {
            // No connect request is made while offline.
            internetWarning.SendMessage("ShowHide", true);
        }
    }
}
