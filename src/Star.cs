/*
 * When the car body touches a star, it counts the hit, adds 50 to the timer score, removes the
 * star and plays shared effects.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	public GameObject scoreManager;
	ScoreManager scoreUpdate;
	public GameObject particleManager;
	public GameObject soundManager;
	int xP;

	void Start () {

		scoreUpdate = scoreManager.GetComponent< ScoreManager> ();


	}

	
	// Update is called once per frame
	void Update () {

	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "MainBody") {
			PlayerPrefs.SetInt("starHit", PlayerPrefs.GetInt("starHit") + 1);
			scoreUpdate.score += 50;
			// Destroy takes effect at the end of the frame, so the lines below still run; the
			// effect objects are separate and survive.
			Destroy (gameObject);
			particleManager.GetComponent<ParticleSystem> ().Play ();
			soundManager.GetComponent<AudioSource> ().Play ();
		}
			
	}

}
