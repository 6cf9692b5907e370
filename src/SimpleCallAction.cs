/*
 * Clicking sends the message named actionName, with no argument, to the target object.
 */
using UnityEngine;

public class SimpleCallAction : MonoBehaviour {

    public GameObject objectToCall;

    public string actionName;

    void Start () {
	
	}

    public void Clicked ()
    {
        // Unity's SendMessage calls every method with that name on the target's components; by
        // default it logs an error when none has one.
        objectToCall.SendMessage(actionName);
    }
}
