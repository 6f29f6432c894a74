/*
 * Reads saved progress counters from PlayerPrefs when the object starts and reports each threshold
 * reached to Google Play through the shared GooglePlayManager singleton. The wins, busted, car, xP
 * and earned counters unlock standard achievements, and every reached tier is resent on each
 * Start. The two lover counters instead send incremental steps once, guarded by a saved flag.
 * After each unlock or increment, the achievement list is reloaded. Missing keys read as 0, so on
 * a fresh install nothing is sent.
 */
using UnityEngine;
using SA.Common.Pattern;
using SA.Common.Models;
using Extensions = SA.Common.Data.Extensions;

public class AchievementsUnlock : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Every win tier reached is sent on each Start: 15 wins unlocks the 1-win and 10-win
		// achievements.
		if(PlayerPrefs.GetInt("winpp") >= 100)
			{
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_WINS_100");
				
				// Reloading after each unlock means a player at 100 wins causes three reloads from
				// the wins checks alone.
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			}
			
			if(PlayerPrefs.GetInt("winpp") >= 10)
			{
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_WINS_10");
				
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();	
			}
			
			if(PlayerPrefs.GetInt("winpp") >= 1)
			{
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_WINS_1");
				
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			}

		// Busted counts follow the same rule: every reached tier is unlocked per Start.
		if(PlayerPrefs.GetInt("bustedpp") >= 100)
			{
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_BUSTED_100");
				
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			}
			
			if(PlayerPrefs.GetInt("bustedpp") >= 10)
			{
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_BUSTED_10");
				
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();	
			}
			
			if(PlayerPrefs.GetInt("bustedpp") >= 1)
			{
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_BUSTED_1");
				
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			}
			
			
			
			
			// Car tiers are checked from smallest to largest: a carpp of 7 passes the 2 and 6
			// checks and fails 11.
			if(PlayerPrefs.GetInt("carpp") >= 2)
			   {
			   	 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_CARS_2");
				
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			   }
			  
			 if(PlayerPrefs.GetInt("carpp") >= 6)
			   {
			   	 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_CARS_6");
				
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			   }
			   
			   if(PlayerPrefs.GetInt("carpp") >= 11)
			   {
			   	 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_CARS_11");
				
				SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			   }
			   
			 // A saved xP of 600 passes the 50 and 500 checks and fails 2000, so two unlocks and
			 // two reloads happen.
			 if(PlayerPrefs.GetInt("xP") >= 50)
			 {
			 	  SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_XP_50");;
				 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			 }
			 if(PlayerPrefs.GetInt("xP") >= 500)
			 {
			 	  SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_XP_500");;
				 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			 }
			 if(PlayerPrefs.GetInt("xP") >= 2000)
			 {
			 	  SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_XP_2000");;
				 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			 }
			 
			 
			// EarnedVDollar is read as an int, so a value of 60000 unlocks the 10000 and 50000
			// tiers but not 100000.
			if(PlayerPrefs.GetInt("EarnedVDollar") >= 10000)
			{
			 	  SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_EARNED_10000");;
				 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			}
			
			if(PlayerPrefs.GetInt("EarnedVDollar") >= 50000)
			{
			 	  SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_EARNED_50000");;
				 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			}
			
			if(PlayerPrefs.GetInt("EarnedVDollar") >= 100000)
			{
			 	  SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_EARNED_100000");;
				 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			}
			
			// Any value other than 1 in cityloverSent, including the 0 that a missing key returns,
			// lets the increment through.
			if(PlayerPrefs.GetInt("citylover") >= 50 && PlayerPrefs.GetInt("cityloverSent") != 1)
			{
			 	  // The 5 steps are sent once, the first Start that sees citylover at 50 or more.
			 	  SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.IncrementAchievementById("YOUR_ACHIEVEMENT_ID_CITY_LOVER", 5);
			 	  // Saving the flag stops later Starts from adding another 5 steps; without it,
			 	  // each launch past 50 would add more.
			 	  PlayerPrefs.SetInt("cityloverSent", 1);
				 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			}

			if(PlayerPrefs.GetInt("mplover") >= 10 && PlayerPrefs.GetInt("mploverSent") != 1)
			{
			 	  // The 5 steps are sent once, when mplover first reaches 10, the same rule as
			 	  // city lover.
			 	  SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.IncrementAchievementById("YOUR_ACHIEVEMENT_ID_MP_LOVER", 5);
			 	  // This uses its own flag key, so the two lover achievements are guarded
			 	  // independently of each other.
			 	  PlayerPrefs.SetInt("mploverSent", 1);
				 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadAchievements();
			}
			
	}
}
