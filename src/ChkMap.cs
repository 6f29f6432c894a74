using UnityEngine;

/// <summary>
/// Loads the map chosen before the showroom: "spcity" in single player, "mpcity" in multiplayer.
/// </summary>
public class ChkMap : MonoBehaviour {

	public void GoPress()
	{
		if (PlayerPrefs.GetInt ("spORmp") == 1) 
		{
			if (PlayerPrefs.GetInt ("spcity") == 1)
				Application.LoadLevel ("Scene4City");
			else if (PlayerPrefs.GetInt ("spcity") == 2)
				Application.LoadLevel ("Scene7City2");
		} 
		else if (PlayerPrefs.GetInt ("spORmp") == 2) 
		{
			if (PlayerPrefs.GetInt ("mpcity") == 1)
				Application.LoadLevel ("networkedScene");
			else if (PlayerPrefs.GetInt ("mpcity") == 2)
				Application.LoadLevel ("networkedScene2");
		}
	}
}
