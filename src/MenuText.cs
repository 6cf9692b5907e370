using UnityEngine;

public class MenuText : MonoBehaviour {

	//ATTENTION: Always add the texts in the same order as the languages: 
	//1 - English
	//2 - Portuguese-BR || Portuguese-PT
	//3 - Spanish
	//4 - India

	public string[] objText;

	//Selected language
	private int language;


	//The text mesh object
	public GameObject textMeshObj;

	// Use this for initialization
	void Start () {
		// Both notifications run the same refresh, so the label follows either a language change
		// or an options change.
		NotificationCenter.DefaultCenter.AddObserver (this, "CheckLanguage");
		NotificationCenter.DefaultCenter.AddObserver (this, "CheckPlayerOptions");
		CheckLanguage ();
	}

	public void CheckLanguage() {
		// The saved language is used directly as an index, so objText needs an entry for every
		// language value or this throws.
		language = PlayerPrefs.GetInt ("Language", 0);
		string text = objText[language];
		textMeshObj.SendMessage("SetNewBoundText", text);
	}

	public void CheckPlayerOptions() {
		language = PlayerPrefs.GetInt ("Language", 0);
		string text = objText [language];
		textMeshObj.SendMessage("SetNewBoundText", text);
	}
	
}
