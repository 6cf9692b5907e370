using UnityEngine;

public class CheckRemoveAds : MonoBehaviour
{

	public GameObject[] adsObj; // list of ads gameobject

	public string adsObjTag; // To always to have a warranty even if the adsObj are droped

	public bool checkOnAwake; // Used for Native ads

	private void Awake()
	{
		// The first copy claims the tag; later copies find it and destroy themselves, keeping one
		// per tag.
		if (checkOnAwake) {
			if (GameObject.FindGameObjectWithTag (adsObjTag)) {
				Destroy (gameObject);
			} else {
				gameObject.tag = adsObjTag;
			}
		}
	}

	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.GetInt ("RemoveAds", 0) != 1) {
			ShowAds ();
		}
	}


	private void ShowAds ()
	{
		// Needs at least one entry.
		int adIndex = Random.Range (0, adsObj.Length);
		adsObj [adIndex].SetActive (true);
	}
}
