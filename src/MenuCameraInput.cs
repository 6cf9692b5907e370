using UnityEngine;

//This is a OnTouch script to detect touchs of the objects. 
public class MenuCameraInput : MonoBehaviour {
			
	//For now I used just one finger. I will think about other options.
	private Vector2 touchFirstPos;

	/// <summary>
	/// Static, so every instance shares it; setting it false stops tap detection for all menu
	/// cameras at once.
	/// </summary>
	public static bool canTouch = true;
	
	// Use this for initialization
	void Start () {
				
	}
	
	// Update is called once per frame
	void Update () {
				
		if (Input.touchCount > 0 && canTouch==true) {		
					
			Touch touch = Input.GetTouch(0);
			
			// Only the first finger is tracked; other fingers are ignored.
			if (touch.phase == TouchPhase.Began) {		
				touchFirstPos.x = touch.position.x;		
				touchFirstPos.y = touch.position.y;		
			}

			if (touch.phase == TouchPhase.Ended) {		
						
				// A tap counts only if the finger moved less than 30 pixels on both axes between
				// Began and Ended, so swipes send no Clicked message.
				if (Mathf.Abs(touchFirstPos.x - touch.position.x) < 30) {		
							
					if (Mathf.Abs(touchFirstPos.y - touch.position.y) < 30) {		
								
						RaycastHit hit;		
						Ray ray = Camera.main.ScreenPointToRay (touch.position);		
						if (Physics.Raycast (ray, out hit)) {		
									
							//Change this part to fit your project. hit.collider.gameObject is the object that user clicked.		
							//Now we're gonna Send a Message called Clicked for the clicked object.		
							hit.collider.gameObject.SendMessage("Clicked",SendMessageOptions.DontRequireReceiver);		
						}
												
					}		
				}		
					
			}		
		}
	}
}
