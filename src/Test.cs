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
		// teststr is written with a dot, so it is parsed in the invariant culture.
		test = float.Parse(teststr, System.Globalization.CultureInfo.InvariantCulture);
	}

	void OnGUI(){
		if(GUI.Button(new Rect(10,70,50,30), "Click"))
		convert ();
	}
}
