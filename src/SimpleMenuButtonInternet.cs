/*
 * Moves the camera to a new menu position only when either internet flag is set; otherwise it
 * shows the internet warning.
 */
using UnityEngine;

public class SimpleMenuButtonInternet : MonoBehaviour
{
    public GameObject cameraObj;
    public Transform newCameraPos;
    public GameObject internetWarning;

    void Start()
    {

    }

    public void Clicked()
    {
        // The two flags are checked in turn, and either one allows the move; both branches do the
        // same thing.
        if (InternetManager.isInternetAvailable1)
        {
            cameraObj.SendMessage("NewPosition", newCameraPos);
        }
        else if (InternetManager.isInternetAvailable2)
        {
            cameraObj.SendMessage("NewPosition", newCameraPos);
        }
        else
        {
            // The camera stays where it is when offline.
            internetWarning.SendMessage("ShowHide", true);
        }
    }
}
