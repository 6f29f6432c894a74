using UnityEngine;
using System.Collections;

public class Btn1PressStunt : MonoBehaviour {

	public GameObject path1;
	bool btn1Pressed = false;
	// Use this for initialization
	void Start () 
	{
		path1.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (!btn1Pressed)		// if btn has already been pressed -> you can't trigger the respawning event
		{
			if (other.gameObject.name == "MainBody")
			{
				// Sinks the button 2 units while the path is open; HoldPath1 raises it again after
				// 15 seconds.
				this.gameObject.transform.Translate (0, -2, 0);
				path1.SetActive (true);
				btn1Pressed = true;
				// The coroutine is started by name, so renaming HoldPath1 stops the reset without
				// an error.
				StartCoroutine ("HoldPath1");
			}
		}
	}
	IEnumerator HoldPath1()
	{
		yield return new WaitForSeconds (15);
		this.gameObject.transform.Translate (0, 2, 0);
		path1.SetActive (false);
		btn1Pressed = false;
	}
}
