/*
 * Drives a traffic object forward by a fixed step each frame while easing its heading toward the
 * current waypoint of one of two looping routes. With iAmOut set, wp runs from 1 to 22 and only
 * "trafficOut" triggers advance it; otherwise wp runs from 51 to 72 and only "trafficIn" triggers
 * do. OnTriggerEnter is the only code that changes wp, with a one-second cooldown between steps.
 * Update reads wp every frame to refresh target.
 */
using UnityEngine;

public class TrafficWayPoint1 : MonoBehaviour
{
	 float percentsPerSecond= 0.02f;
	 float turnSpeed= 1.5f;
	 float currentPathPercent;
	/// <summary>
	/// Stays at the world origin until wp matches one of the indices listed in Update.
	/// </summary>
	Vector3 target;
	Quaternion rot;

	public bool iAmOut;
	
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
	public Transform wp16;
	public Transform wp17;
	public Transform wp18;
	public Transform wp19;
	public Transform wp20;
	public Transform wp21;
	public Transform wp22;



	public Transform wp51;
	public Transform wp52;
	public Transform wp53;
	public Transform wp54;
	public Transform wp55;
	public Transform wp56;
	public Transform wp57;
	public Transform wp58;
	public Transform wp59;
	public Transform wp60;
	public Transform wp61;
	public Transform wp62;
	public Transform wp63;
	public Transform wp64;
	public Transform wp65;
	public Transform wp66;
	public Transform wp67;
	public Transform wp68;
	public Transform wp69;
	public Transform wp70;
	public Transform wp71;
	public Transform wp72;




	/// <summary>
	/// False until the first counted trigger, which skips the cooldown check.
	/// </summary>
	bool onetime;

	/// <summary>
	/// Must start inside the active route's range (1–22 or 51–72), or no branch in Update ever sets
	/// target.
	/// </summary>
	public int wp;
	/// <summary>
	/// Earliest Time.time at which another trigger may advance wp.
	/// </summary>
	float timeTake;

	Rigidbody rb;

	void Start () {
		rb = GetComponent<Rigidbody> ();
	}
	
	void Update ()
	{
		Vector3 targetDir = target - transform.position;
		
		// The step is fixed per frame rather than scaled by deltaTime, so distance covered grows
		// with frame rate.
		transform.Translate(Vector3.forward * 0.2f);
		
		rot = Quaternion.LookRotation(targetDir);
		// Each frame covers the fraction turnSpeed*deltaTime of the remaining angle. At 60 fps
		// that is 1.5/60 = 2.5%, so turns ease in rather than snap.
		transform.rotation = Quaternion.Slerp (transform.rotation, rot, turnSpeed * Time.deltaTime);
		
		// The target is refreshed after the rotation is applied, so a waypoint change made this
		// frame steers the object from the next frame.
		if (iAmOut) {
			if (wp ==  1) {
				target = wp1.position;
			} else if (wp == 2) {
				target = wp2.position;
			} else if (wp == 3) {
				target = wp3.position;
			} else if (wp == 4) {
				target = wp4.position;
			} else if (wp == 5) {
				target = wp5.position;
			} else if (wp == 6) {
				target = wp6.position;
			} else if (wp == 7) {
				target = wp7.position;
			} else if (wp == 8) {
				target = wp8.position;
			} else if (wp == 9) {
				target = wp9.position;
			} else if (wp == 10) {
				target = wp10.position;
			} else if (wp == 11) {
				target = wp11.position;
			} else if (wp == 12) {
				target = wp12.position;
			} else if (wp == 13) {
				target = wp13.position;
			} else if (wp == 14) {
				target = wp14.position;
			} else if (wp == 15) {
				target = wp15.position;
			} else if (wp == 16) {
				target = wp16.position;
			} else if (wp == 17) {
				target = wp17.position;
			} else if (wp == 18) {
				target = wp18.position;
			} else if (wp == 19) {
				target = wp19.position;
			} else if (wp == 20) {
				target = wp20.position;
			} else if (wp == 21) {
				target = wp21.position;
			} else if (wp == 22) {
				target = wp22.position;
			} 
		} else {
			// An index that matches no branch leaves target unchanged, and the object keeps
			// heading for its last waypoint.
			if (wp == 51) {
				target = wp51.position;
			} else if (wp == 52) {
				target = wp52.position;
			} else if (wp == 53) {
				target = wp53.position;
			} else if (wp == 54) {
				target = wp54.position;
			} else if (wp == 55) {
				target = wp55.position;
			} else if (wp == 56) {
				target = wp56.position;
			} else if (wp == 57) {
				target = wp57.position;
			} else if (wp == 58) {
				target = wp58.position;
			} else if (wp == 59) {
				target = wp59.position;
			} else if (wp == 60) {
				target = wp60.position;
			} else if (wp == 61) {
				target = wp61.position;
			} else if (wp == 62) {
				target = wp62.position;
			} else if (wp == 63) {
				target = wp63.position;
			} else if (wp == 64) {
				target = wp64.position;
			} else if (wp == 65) {
				target = wp65.position;
			} else if (wp == 66) {
				target = wp66.position;
			} else if (wp == 67) {
				target = wp67.position;
			} else if (wp == 68) {
				target = wp68.position;
			} else if (wp == 69) {
				target = wp69.position;
			} else if (wp == 70) {
				target = wp70.position;
			} else if (wp == 71) {
				target = wp71.position;
			} else if (wp == 72) {
				target = wp72.position;
			} 

		}


	}

	void OnTriggerEnter(Collider other) {
		if (iAmOut) {
			if (other.gameObject.tag == "trafficOut") {
				if (!onetime) {
					onetime = true;
					// The cooldown starts with the first step. A trigger at t=5.0 advances wp and
					// blocks any further step until t=6.0.
					timeTake = Time.time + 1;
					wp++;
				} else if (Time.time >= timeTake) {
					timeTake = Time.time + 1;
					wp++;
				}
			}
		} else {
			if (other.gameObject.tag == "trafficIn") {
				if (!onetime) {
					onetime = true;
					timeTake = Time.time + 1;
					wp++;
				} else if (Time.time >= timeTake) {
					timeTake = Time.time + 1;
					wp++;
				}
			}
		}


		// Wraps each route to its start: 72+1 becomes 51 and 22+1 becomes 1. This check runs on
		// every trigger entry, whatever the tag.
		if (wp == 73) {
			wp = 51;
		}
		if (wp == 23) {
			wp = 1;
		}
		
	}
	
	
}
