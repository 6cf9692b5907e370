/*
 * Forwards a click to another object by sending it a configurable message name.
 */
using UnityEngine;

public class BuyPack : MonoBehaviour {
	public string eventName;
	public GameObject eventObj;
	// Use this for initialization
	void Start () {
	
	}

	public void Clicked(){
		Debug.Log ("BuyPackCliccato!");
		eventObj.SendMessage (eventName);
	}
}
