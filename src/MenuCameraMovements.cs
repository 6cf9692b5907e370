using UnityEngine;

//This script commands the camera transitions between menu windows
public class MenuCameraMovements : MonoBehaviour {

	//Current Position of the camera
	public Transform currentPos;

	//This script holds all the needed informations about the last posts that player has been.
	//This will create an array with the 'size' difined in the inspector menu.
	public Transform[] lastPost;

	//Posts Index. This shows wich post we are.
	public int indexPos;

	//Smootly transitions the movements from post to post.
	public float smoothTime = 1.0f;
	/// <summary>
	/// SmoothDamp keeps its state in this field between frames; resetting it mid-move would make
	/// the camera jerk.
	/// </summary>
	private Vector3 velocity = Vector3.zero;
	public float maxSpeed = 8;
	
	// Use this for initialization
	void Start () {

		//Make the current post the first one
		lastPost[0] = currentPos;

		//As default, we are on the first post
		indexPos = 0;
	}
	
	// Update is called once per frame
	void Update () {

		//Transitions the movements from post to post
		transform.position = Vector3.SmoothDamp(transform.position, currentPos.position, ref velocity, smoothTime, maxSpeed);
	}

	//Creates a new post and puts the camera on it
	public void NewPosition(Transform newPos){

		//Creates the new post
		indexPos++;
		// The array size is set in the inspector, so going past the last slot throws; each new
		// post overwrites whatever sat at that index.
		lastPost[indexPos] = newPos;

		//Updates camera movements
		UpdatePos();
	}

	//Back to the last post
	public void PreviousPosition(){

		// Going back at index 0 keeps the camera on the first post rather than dropping below
		// zero.
		Debug.Log("Called PreviousPosition");
		Debug.Log("indexPos: "+indexPos);

		//Checks if the camera is not on the first post yet
		if(indexPos > 0){
			
			//If not, back to the last one
			indexPos--;
		}

		//Updates camera movements
		UpdatePos();
	}

	//Changes the currentPos variable
	private void UpdatePos(){
				
		//Changes the currentPos variable
		currentPos = lastPost[indexPos];
	}
}
