/*
 * Shows the higher of the last and best scores as the score text and passes that value to the
 * PlayMaker global scoreToSbmt. The last score is saved as the new best only when it is strictly
 * higher; a tie keeps the stored best.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestScore : MonoBehaviour {
	
	int currentScore, bestScore;
    private Text uiText;
    // Use this for initialization
    void Awake () 
	{
		currentScore = PlayerPrefs.GetInt ("currentscore");
		bestScore = PlayerPrefs.GetInt ("bestscore");
		uiText = GetComponent<Text> ();

		if (currentScore > bestScore)
		{
			uiText.text = "SCORE : " + currentScore;
			PlayerPrefs.SetInt ("bestscore", currentScore);
			HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("scoreToSbmt").Value = currentScore;
		}
		else
		{
			uiText.text = "SCORE : " + bestScore;
			HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("scoreToSbmt").Value = bestScore;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
