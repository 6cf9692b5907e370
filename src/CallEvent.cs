/*
 * Lets a click handler fire the listeners wired to myEvent in the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class CallEvent : MonoBehaviour {
	public UnityEvent myEvent;

	public void Clicked(){
		myEvent.Invoke();
	}
}
