/*
 * Counts score down by elapsed seconds each frame and shows its whole part as "Time : N".
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

	Text text;
	public float score = 300f;


	
	void Awake () {

		text = GetComponent <Text> ();

	}


	void Start(){
	}
	
	// Update is called once per frame
	void Update () {
	
		score -= Time.deltaTime;
		text.text = "Time : " + (int)score;
	}
}
