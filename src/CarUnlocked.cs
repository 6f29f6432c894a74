/*
 * On Start, shows at most one "Congratulations" Android message, for the highest XP threshold
 * reached whose "unlockcarN" key is not yet set. It then sets that key to 1, so the message never
 * repeats. The checks run from 1500 down to 50, so a player past several thresholds gets one
 * message per Start, highest first. The bool fields start false on every load and are set only
 * after a message, so within one Start they never block a branch; only the PlayerPrefs keys carry
 * state between loads.
 */
using UnityEngine;

public class CarUnlocked : MonoBehaviour {

	bool car1;
	bool car2;
	bool car3;
	bool car4;
	bool car5;

	bool car6;
	bool car7;
	bool car8;
	bool car9;
	bool car10;
	// Use this for initialization
	void Start () {
		// With xP 320 and no keys set, the checks for 1500 down to 500 fail and the 300 check sets
		// unlockcar6. On the next Start that key skips the 300 branch and unlockcar5 fires at 200.
		if(PlayerPrefs.GetInt("xP")>= 1500   &&  car10 != true&& !PlayerPrefs.HasKey("unlockcar10"))
		{
			AndroidMessage.Create("Congratulations!","You have Unlocked new Car..! Grab it..!");
			car10 = true;
			PlayerPrefs.SetInt("unlockcar10",  1);


		}else if(PlayerPrefs.GetInt("xP")>= 1000   && car9 != true&& !PlayerPrefs.HasKey("unlockcar9"))
		{
			AndroidMessage.Create("Congratulations!","You have Unlocked new Car..! Grab it..!");
			car9 = true;
			PlayerPrefs.SetInt("unlockcar9",  1);
		}else if(PlayerPrefs.GetInt("xP")>= 750   && car8 != true&& !PlayerPrefs.HasKey("unlockcar8"))
		{
			AndroidMessage.Create("Congratulations!","You have Unlocked new Car..! Grab it..!");
			car8 = true;
			PlayerPrefs.SetInt("unlockcar8",  1);

		}else if(PlayerPrefs.GetInt("xP")>= 500   && car7 != true&& !PlayerPrefs.HasKey("unlockcar7"))
		{
			AndroidMessage.Create("Congratulations!","You have Unlocked new Car..! Grab it..!");
			car7 = true;
			PlayerPrefs.SetInt("unlockcar7",  1);
		}else if(PlayerPrefs.GetInt("xP")>= 300   && car6 != true && !PlayerPrefs.HasKey("unlockcar6") )
		{
			AndroidMessage.Create("Congratulations!","You have Unlocked new Car..! Grab it..!");
			car6 = true;
			PlayerPrefs.SetInt("unlockcar6",  1);
		}else if(PlayerPrefs.GetInt("xP")>= 200  && car5 != true && !PlayerPrefs.HasKey("unlockcar5"))
		{
			AndroidMessage.Create("Congratulations!","You have Unlocked new Car..! Grab it..!");
			car5= true;
			PlayerPrefs.SetInt("unlockcar5",  1);
		}else if(PlayerPrefs.GetInt("xP")>= 150   && car4 != true && !PlayerPrefs.HasKey("unlockcar4"))
		{
			AndroidMessage.Create("Congratulations!","You have Unlocked new Car..! Grab it..!");
			PlayerPrefs.SetInt("unlockcar4",  1);
			car4 = true;
		}else if(PlayerPrefs.GetInt("xP")>= 100 && car3 != true && !PlayerPrefs.HasKey("unlockcar3"))
		{
			AndroidMessage.Create("Congratulations!","You have Unlocked new Car..! Grab it..!");
			PlayerPrefs.SetInt("unlockcar3",  1);
			car3 = true;
		}else if(PlayerPrefs.GetInt("xP")>= 75   && car2 != true&& !PlayerPrefs.HasKey("unlockcar2"))
		{
			AndroidMessage.Create("Congratulations!","You have Unlocked new Car..! Grab it..!");
			PlayerPrefs.SetInt("unlockcar2",  1);
			car2 = true;
		}else if(PlayerPrefs.GetInt("xP")>= 50   && car1 != true&& !PlayerPrefs.HasKey("unlockcar1"))
		{
			AndroidMessage.Create("Congratulations!","You have Unlocked new Car..! Grab it..!");
			car1 = true;
			PlayerPrefs.SetInt("unlockcar1",  1);
		}
	}
}
