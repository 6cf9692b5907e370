/*
 * Clicking hides the warning object by sending it "ShowHide" with false.
 */
using UnityEngine;

public class CloseWarning : MonoBehaviour {
    public GameObject warningObj;

    void Start() {

    }

    public void Clicked ()
    {
        warningObj.SendMessage("ShowHide", false);
    }
}
