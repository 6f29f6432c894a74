/*
 * Drives a traffic car forward at a fixed step and turns it toward a waypoint chosen by wp. iAmOut
 * selects the loop: wp 1-8 for the inner route, 51-58 for the outer one. Triggers tagged trafficIn
 * or trafficOut advance wp, and wp wraps at the end of each loop.
 */
using UnityEngine;

public class TrafficWayPoint : MonoBehaviour {
	Vector3 target;
	Quaternion rot;
	float turnSpeed = 1.5f;
	public bool iAmOut;
	public Transform wp1, wp2, wp3, wp4, wp5, wp6, wp7, wp8;
	public Transform wp51, wp52, wp53, wp54, wp55, wp56, wp57, wp58;
	bool onetime;
	public int wp;
	float timeTake;
	Rigidbody rb;

	public AudioSource audioSound;

	// Use this for initialization
	void Start () {

		rb = GetComponent<Rigidbody>();
		
		audioSound = GetComponent<AudioSource> ();
		audioSound.volume = PlayerPrefs.GetFloat ("SoundVol");


	}


		
	// Update is called once per frame
	void Update () {
		
		//MOVE 
		Vector3 relative = target - transform.position;
		// Moves 0.2 units along the car's own forward axis each frame, so speed depends on frame
		// rate.
		transform.Translate(Vector3.forward * 0.2f);
		//ROTATE
		rot	= Quaternion.LookRotation(relative);
		// Slerps part of the way toward the target each frame. The target is set further down, so
		// steering uses the target from the frame before; if wp is outside its loop, the target
		// stays unchanged.
		transform.rotation = Quaternion.Slerp(transform.rotation, rot, turnSpeed * Time.deltaTime);
		
		if (iAmOut == false) {

			if (wp == 1) {
				target = wp1.position;

			}

			else if (wp == 2) {
				target = wp2.position;

			}

			else if (wp == 3) {
				target = wp3.position;

			}

			else if (wp == 4) {
				target = wp4.position;

			}

			else if (wp == 5) {
				target = wp5.position;

			}

			else if (wp == 6) {
				target = wp6.position;

			}

			else if (wp == 7) {
				target = wp7.position;

			}

			else if (wp == 8) {
				target = wp8.position;

			}


		} else {
		

			if (wp == 51) {
				target = wp51.position;

			}

			else if (wp == 52) {
				target = wp52.position;

			}

			else if (wp == 53) {
				target = wp53.position;

			}

			else if (wp == 54) {
				target = wp54.position;

			}

			else if (wp == 55) {
				target = wp55.position;

			}

			else if (wp == 56) {
				target = wp56.position;

			}

			else if (wp == 57) {
				target = wp57.position;

			}

			else if (wp == 58) {
				target = wp58.position;

			}

		}

	}

	void OnTriggerEnter(Collider other) {

		if (iAmOut == true) {
			if (other.gameObject.tag == "trafficOut") {

				// The first matching trigger advances wp at once and opens a 1 second window.
				// Later triggers advance wp only after that window ends, so one crossing cannot
				// skip several waypoints.
				if (onetime == false) {
					
					onetime = true;	
					timeTake = Time.time + 1.0f;
					wp++;
				} else {
					
					if (Time.time >= timeTake) {
						timeTake = Time.time + 1.0f;
						wp++;
					}
					
				}

			}


		} else {
			if (other.gameObject.tag == "trafficIn") {

				if (onetime == false) {
					
					onetime = true;	
					timeTake = Time.time + 1.0f;
					wp++;
				} else {
					
					if (Time.time >= timeTake) {
						timeTake = Time.time + 1.0f;
						wp++;
					}
					
				}

			}
		}
		

		// Wraps each loop, e.g. an outer car at 58 goes 59 to 51, and an inner car at 8 goes 9 to
		// 1.
		if (wp == 59) {

			wp = 51;

		}

		if (wp == 9) {

			wp = 1;

		}
	}

}
