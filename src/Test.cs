using UnityEngine;

public class Test : MonoBehaviour {
	public float test;
	public string teststr = "3.25";

	// Use this for initialization
	void Start () {
	}
	
	
	void Update () {

	}

	void convert(){
		// Parsing follows the current culture's decimal separator.
		float converted = float.Parse(teststr);
		test = converted;
	}

	void OnGUI(){
		if(GUI.Button(new Rect(10,70,50,30), "Click"))
		convert ();
	}
}
