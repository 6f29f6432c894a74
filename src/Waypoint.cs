/*
 * Moves this object along a chain of waypoints for an AI vehicle to chase. Start picks one of
 * three routes at random and jumps to its first point (wp1, wp10 or wp20). Each entry by the AI
 * vehicle's body raises wp by one, and Update then snaps the object to the matching point of the
 * chosen route. Once wp passes the route's last point, nothing matches and the object stays put.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {

	public Transform wp1;
	public Transform wp2;
	public Transform wp3;
	public Transform wp4;
	public Transform wp5;
	public Transform wp6;

	public Transform wp10;
	public Transform wp11;
	public Transform wp12;
	public Transform wp13;
	public Transform wp14;
	public Transform wp15;
	
	public Transform wp20;
	public Transform wp21;
	public Transform wp22;
	public Transform wp23;
	public Transform wp24;
	public Transform wp25;
	public Transform wp26;
	private int randomWP;
	public int wp;


	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its upper bound, so values run 0–29. Values 0–10 give
		// the first route 11 chances in 30, and the other two routes get 10 each.
		randomWP = Random.Range (0, 30);
		if (randomWP >= 0 && randomWP <= 10) {
			wp = 1;
			transform.position = wp1.position;
		}
		if (randomWP >= 11 && randomWP <= 20) {
			wp = 10;
			transform.position = wp10.position;
		}
		if (randomWP >= 21 && randomWP <= 30) {
			wp = 20;
			transform.position = wp20.position;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// randomWP never changes after Start, so only one of the three route blocks can ever
		// match.
		if (randomWP >= 0 && randomWP <= 10) {
			if (wp == 2) {
				transform.position = wp2.position;
			}
			if (wp == 3) {
				transform.position = wp3.position;
			}			
			if (wp == 4) {
				transform.position = wp4.position;			
			}

			if (wp == 5) {
				transform.position = wp5.position;
			}
			if (wp == 6) {
				transform.position = wp6.position;
			}		
		}
		if (randomWP >= 11 && randomWP <= 20) {
			if (wp == 11) {
				transform.position = wp11.position;
			}
			if (wp == 12) {
				transform.position = wp12.position;
			}
			if (wp == 13) {
				transform.position = wp13.position;
			}			
			if (wp == 14) {
				transform.position = wp14.position;			
			}
			
			if (wp == 15) {
				transform.position = wp15.position;
			}
		}
		if (randomWP >= 21 && randomWP <= 30) {
			if (wp == 21) {
				transform.position = wp21.position;
			}
			if (wp == 22) {
				transform.position = wp22.position;
			}
			if (wp == 23) {
				transform.position = wp23.position;
			}			
			if (wp == 24) {
				transform.position = wp24.position;			
			}		
			if (wp == 25) {
				transform.position = wp25.position;
			}
			if (wp == 26) {
				transform.position = wp26.position;
			}		
		}

	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "MainBody") {
			if(other.gameObject.transform.root.name == "aiplayer"){
				// Only a collider named "MainBody" under a root named "aiplayer" counts. Any other
				// collider entering leaves wp unchanged.
				wp++;
			}
		}
		
	}
	
}
