/*
 * Opens the device's mail app with a message addressed to the support address and its subject
 * filled in.
 */
using UnityEngine;

public class SendEmail : MonoBehaviour {
    public string supportEmail;
    public string supportDescription;

    void Start () {
	
	}

    public void SendSupportEmail ()
    {
        // Only the subject is percent-encoded, so spaces become %20; the address is added as
        // written, and the body is empty.
        var mail = "mailto:" + supportEmail + "?subject=" + System.Uri.EscapeDataString(supportDescription) + "&body=";
        Application.OpenURL(mail);
    }
}
