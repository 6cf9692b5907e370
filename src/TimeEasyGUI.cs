using UnityEngine;
using UnityEngine.UI;

public class TimeEasyGUI : MonoBehaviour {

	public TextMesh textMesh;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The cast drops the fraction, so 9.8 seconds left shows as 9s.
		int displayTime = (int)TimeEasy.currentPlayingTime;
		textMesh.text = displayTime.ToString() + "s";
	}
}
