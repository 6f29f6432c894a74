/*
 * Opens the Google Play achievements screen, first calling connect when the shared connection is
 * not in the connected state.
 */
using UnityEngine;
using SA.Common.Pattern;
using SA.Common.Models;
using Extensions = SA.Common.Data.Extensions;


public class Achievements : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void showAchievementsUI1()
     {
	 if(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
          Singleton<GooglePlayConnection>.Instance.connect ();
     }

	 // The screen is requested right after connect, without waiting for a connection result.
	 SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
     }
	
}
