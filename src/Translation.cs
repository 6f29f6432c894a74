/*
 * On start, sets a UI text to the translation entry indexed by the saved "Language" preference,
 * passing index 14 through ArabicFixer first.
 */
using UnityEngine;
using ArabicSupport;

public class Translation : MonoBehaviour {
	public string[] translation;
	public UnityEngine.UI.Text txt;
		
	// Use this for initialization
	void Start () {	
		if (PlayerPrefs.GetInt ("Language") == 14) {
			txt.text = ArabicFixer.Fix (translation [PlayerPrefs.GetInt ("Language")], true, false);
		} else {
			txt.text = translation [PlayerPrefs.GetInt ("Language")];
		}
	}
}
