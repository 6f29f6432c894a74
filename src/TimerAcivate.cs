/*
 * Each frame, reads the ScoreManager countdown, turns every 10 stars into one xP point and shows
 * the time-out screen with the car paused when the countdown reaches zero. Entering and leaving
 * the trigger zone shows or hides the timer, and leaving saves the score.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Timers;


public class TimerAcivate : MonoBehaviour {
	public GameObject timerText;
	public GameObject scoreManager;
	public GameObject timeOutText;
	public GameObject restartBtn;
	public GameObject uiDisableBtn;
	public GameObject restartImage;
	ScoreManager scoreUpdate;
	float currentScore;
	public EVP.RigidbodyPause pauseGame;
	int scoreToInt;
	int xP;
	int starCount;
	
	// Use this for initialization
	void Start () {

		pauseGame = GameObject.Find ("myplayer").GetComponent<EVP.RigidbodyPause> ();
		scoreUpdate = scoreManager.GetComponent< ScoreManager> ();
		PlayerPrefs.SetInt ("starHit", 0);
	}			
	
	// Update is called once per frame
	void Update () {
		
		currentScore = scoreUpdate.score;
		
		scoreToInt = ((int)currentScore);



		// Star.cs adds to starHit; at 10, xP rises by one and the count restarts, e.g. the tenth
		// star gives xP 3 to 4.
		starCount = PlayerPrefs.GetInt ("starHit");
		if (starCount == 10) {
			xP = PlayerPrefs.GetInt ("xP");
			PlayerPrefs.SetInt ("xP", xP + 1);
			PlayerPrefs.SetInt ("starHit", 0);

		}
		// The cast truncates toward zero, so any score between -1 and 1, such as 0.7, counts as
		// zero.
		if (scoreToInt == 0) {			
			pauseGame.pause = true;
			restartImage.SetActive(true);
			uiDisableBtn.SetActive (true);
			timeOutText.SetActive (true);
			restartBtn.SetActive (true);
			timerText.SetActive (false);
			}
		}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "MainBody") {
			timerText.SetActive (true);
		}
	}
	
	void OnTriggerExit(Collider other) {
		if (other.gameObject.name == "MainBody") {	
			timerText.SetActive (false);
			// Saves the truncated score when the car leaves the zone.
			PlayerPrefs.SetInt ("currentscore", scoreToInt);
			
		}
	}

	public void Exit()
	{		
		Application.LoadLevel ("Scene4City");
		pauseGame.pause = false;
	}
}
