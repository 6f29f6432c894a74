/*
 * Handles the device back key. In the purchase scene it reloads the scene named in the LoadedScene
 * preference, and in the two city scenes it toggles the pause menu unless the player is busted.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {
    
	public Pause pause;
	public GoogleBilling gBilling;
	public EntryPass gatePass;
	public HitAndRun hit;
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			if (Application.loadedLevelName == "Scene6BuyVD")
				Application.LoadLevel (PlayerPrefs.GetString ("LoadedScene"));
			else if (Application.loadedLevelName == "Scene4City" || Application.loadedLevelName == "Scene7City2") 
			{
				hit = GameObject.Find ("myplayer").GetComponent<HitAndRun> ();
				if (hit.busted)
					return;
				if (Application.loadedLevelName == "Scene4City") 
				{
					// In the first city, if the pass panel is open it takes the back press instead
					// of the pause menu: with premium at 1, the panel closes and premium is
					// cleared.
					if (gatePass.passUIBtn.activeSelf) 
					{
						if (gatePass.premium == 1) 
						{
							gatePass.passUIBtn.SetActive (false);
							gatePass.premium = 0;
						}
					} 
					else 
					{
						// A back value of 2 or more blocks the toggle, while a value of 1 is reset
						// to 0 and always leads to a pause, since paused is cleared first.
						if (gBilling.back < 2) 
						{
							if (gBilling.back == 1) 
							{
								pause.paused = false;
								gBilling.back = 0;
							}
							if (!pause.paused)
								pause.PauseGame ();
							else
								pause.ResumeGame ();
						}
					}
				} 
				else if (Application.loadedLevelName == "Scene7City2") 
				{
					if (gBilling.back < 2) 
					{
						if (gBilling.back == 1) 
						{
							pause.paused = false;
							gBilling.back = 0;
						}
						if (!pause.paused)
							pause.PauseGame ();
						else
							pause.ResumeGame ();
					}
				}
				Time.timeScale = 1;
				PlayerPrefs.SetInt ("GP", 3);
				PlayerPrefs.SetInt ("BackBtn", 2);
			}
        }
	}
}
