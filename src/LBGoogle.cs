/*
 * Loads the leaderboards and waits for the ActionLeaderboardsLoaded event. When it arrives, the
 * configured leaderboard is shown and the saved xP is submitted as its score.
 */
using UnityEngine;
using SA.Common.Pattern;
using SA.Common.Models;
using Extensions = SA.Common.Data.Extensions;


public class LBGoogle : MonoBehaviour {

	int xp;
	string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
	
	void Start () {
	
	}
		
	public void SubmitScoreToGoogleLB()
	{
		
		
		GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
		SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadLeaderBoards();
		
		
	}
	
	
	void OnLeaderBoardsLoaded(GooglePlayResult result) 
	{
        // Unsubscribing first keeps repeated SubmitScoreToGoogleLB calls from stacking handlers,
        // so each load leads to one submit.
        GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
        
        if(result.isSuccess) {
			
            // If the leaderboard is missing from the loaded data, nothing is shown or submitted.
            if(SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.GetLeaderBoard(LEADERBOARD_ID) == null) {
                return;
            }
			
            GPLeaderBoard leaderBoard = SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.GetLeaderBoard(LEADERBOARD_ID);
            
			SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById(LEADERBOARD_ID);
			
			// xP is read when the callback runs, not when the submit was requested.
			xp = PlayerPrefs.GetInt("xP");
			
			SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.SubmitScoreById(LEADERBOARD_ID, xp);
			
        } else {
            AndroidMessage.Create ("Leader-Boards Loaded error: ",  result.message);
        }
    }
}
