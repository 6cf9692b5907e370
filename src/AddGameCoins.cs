/*
 * Shows a coin change as text that fades out. Start hides the text, AddVisibleCoins makes it fully
 * opaque with the amount, and Update lowers its alpha until it drops to 0.01 or below, then holds
 * it at zero.
 */
using UnityEngine;

public class AddGameCoins : MonoBehaviour {
	
	public static TextMesh objTextMesh;
	public static Color color;
	public float fadeSpeed = 2;

	// Use this for initialization
	void Start () {
		objTextMesh = gameObject.GetComponent<TextMesh>();
		color = objTextMesh.color;
		color.a = 0;
		objTextMesh.color = color;
	}
	
	// Update is called once per frame
	void Update () {
		if(objTextMesh.color.a>0.01f){
			color.a-=fadeSpeed * Time.deltaTime;
			objTextMesh.color = color;
		}else{
			color.a = 0;
			objTextMesh.color = color;
		}
	}

	public static void AddVisibleCoins(int addedCoins){
		if(addedCoins>=0){
			objTextMesh.text = "+";
		}else{
			objTextMesh.text = string.Empty;
		}
		// A non-negative amount gets a leading plus (5 shows "+5"), and a negative one keeps its
		// own minus sign ("-3").
		objTextMesh.text+=addedCoins;
		color.a = 1;
		objTextMesh.color = color;

	}
}
