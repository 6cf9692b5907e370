using System;
using UnityEngine;

/// <summary>
/// Test harness: the button asks any component on this object to run ConnectPlayService; the two
/// handlers below only log the events sent back.
/// </summary>
[Serializable]
public class JSUseExample : MonoBehaviour
{
    public virtual void OnGUI()
    {
        if (GUI.Button(new Rect(10, 70, 200, 70), "Connect")) gameObject.SendMessage("ConnectPlayService");
    }

    public virtual void PlayerConnectd()
    {
        Debug.Log("Player Connected Event received");
    }

    public virtual void PlayerDisconected()
    {
        Debug.Log("Player Disconected Event received");
    }
}
