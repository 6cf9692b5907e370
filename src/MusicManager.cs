/*
 * Slides a song-name panel in and out. ShowTrack sets the text and the on position, SetPosOff
 * restores the off position four seconds later, and Update eases the panel toward the target with
 * SmoothDamp.
 */
using UnityEngine; 
using UnityEngine.UI;

public class MusicManager : MonoBehaviour {

	public GameObject musicBox;
	public Vector3 posOn;
	public Vector3 posOff;
	private Vector3 currentPos;

	public TextMesh songName;

	public float smoothTime = 1.0f;
	private Vector3 velocity = Vector3.zero;
	public float maxSpeed = 8.0f;
	
	// Use this for initialization
	void Start () {
		currentPos = posOff;
	}
	
	// Update is called once per frame
	void Update () {
		// Pressing O shows a fixed test title.
		if(Input.GetKeyUp(KeyCode.O)){
			ShowTrack("Trololol");
		}
		musicBox.transform.localPosition = Vector3.SmoothDamp(musicBox.transform.localPosition, currentPos, ref velocity, smoothTime, maxSpeed);
	}

	public void ShowTrack(string newSongName){
		songName.text = newSongName;
		currentPos = posOn;
		// A second ShowTrack call queues another Invoke, so the earlier one can hide the panel
		// less than four seconds after the latest call.
		Invoke("SetPosOff", 4);
	}

	private void SetPosOff(){
		currentPos = posOff;
	}
}
