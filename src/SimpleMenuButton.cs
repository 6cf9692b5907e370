/*
 * Clicking asks the camera object to move to newCameraPos by sending it "NewPosition" with that
 * Transform.
 */
using UnityEngine;

public class SimpleMenuButton : MonoBehaviour
{
    public GameObject cameraObj;
    public Transform newCameraPos;

    void Start()
    {

    }

    public void Clicked()
    {
        cameraObj.SendMessage("NewPosition", newCameraPos);
    }
}
