/*
 * Moves this object along one of three randomly chosen waypoint routes that an AI vehicle follows:
 * wp1–wp9, wp10–wp15 or wp20–wp29. Start places it on the first point of the chosen route. Every
 * entry by a collider named "MainBody" whose root is named "aiplayer" raises wp by one. Update
 * then moves the object to the point with that number inside the chosen route. When wp moves past
 * a route's last point, no branch matches and the object stays at the last point reached.
 */
using UnityEngine;

public class Waypoint2 : MonoBehaviour {
	
	public Transform wp1;
	public Transform wp2;
	public Transform wp3;
	public Transform wp4;
	public Transform wp5;
	public Transform wp6;
	public Transform wp7;
	public Transform wp8;
	public Transform wp9;
	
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
	public Transform wp27;
	public Transform wp28;
	public Transform wp29;
	private int randomWP;
	public int wp;
	
	
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes 30, so 0–10 picks the first route (11 of 30 values), 11–20
		// the second and 21–29 the third.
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
		
		// randomWP is fixed after Start, so only this block's indices can move the object, even if
		// wp later reaches another route's numbers.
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
			
			if (wp == 7) {
				transform.position = wp7.position;
			}
			
			if (wp == 8) {
				transform.position = wp8.position;
			}
			
			if (wp == 9) {
				transform.position = wp9.position;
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
			
			if (wp == 27) {
				transform.position = wp27.position;
			}
			
			if (wp == 28) {
				transform.position = wp28.position;
			}
			
			if (wp == 29) {
				transform.position = wp29.position;
			}
		}

	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "MainBody") {
			if(other.gameObject.transform.root.name == "aiplayer"){
				// Each qualifying entry advances wp by exactly one point, with no cooldown.
				wp++;
			}
		}
		
	}
	
}
