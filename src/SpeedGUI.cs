using UnityEngine;
using UnityEngine.UI;

public class SpeedGUI : MonoBehaviour {

	public TextMesh textMesh;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Shows the speed with one decimal place, so 12.36 is shown as 12.4.
		textMesh.text = CubeMovements.cubeSpeed.ToString("f1");
	}
}
