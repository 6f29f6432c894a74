/*
 * Reads the TNObject at wake and logs when it reports isMine.
 */
using UnityEngine;

public class SelfRename : MonoBehaviour {

	private TNObject tno;

	// Use this for initialization
	void Awake () {
		tno = GetComponent< TNObject > ();
		if (tno.isMine) {
			Debug.Log ("notmine");
		}
	
	}

}
