using UnityEngine;

[System.Serializable]
public class MoveUp : MonoBehaviour
{
	public void  Start (){
	
	}
	
	// Update is called once per frame
	public void  Update (){
		// One unit per second along the object's local up axis.
		transform.Translate(Vector3.up * Time.deltaTime);
	}
}
