/*
 * On start, hides every direct child unless the root object has one of three listed names.
 */
using UnityEngine;

public class NetwheelFix : MonoBehaviour {

	void Start () {
		if (transform.root.name != "myplayer" && transform.root.name != "aiplayer" && transform.root.name != "copCar") {
		
			foreach (Transform child in this.gameObject.transform) {
			
				child.gameObject.SetActive(false);
			
			}
		}
	}

}
