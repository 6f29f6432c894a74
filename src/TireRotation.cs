using UnityEngine;

public class TireRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns 2 degrees per frame about the local z axis, e.g. 120 degrees per second at 60 fps.
		transform.Rotate (Vector3.forward * 2);
	}
}
