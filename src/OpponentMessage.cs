/// <summary>
/// Determines whether Opponent mode is pressed.
/// enable/disable Message.
/// </summary>
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Shows or hides the prompt for opponent mode and starts a multiplayer session.
/// </summary>
public class OpponentMessage : MonoBehaviour {
	
	public GameObject message;
	public GameObject collider;

	// Use this for initialization
	void Start () {
	
	}


	public void exit(){
		collider.SetActive (false);
		message.SetActive (false);
	}

	public void Accept()
	{			
		PlayerPrefs.SetInt ("spORmp", 2);
		// The level load finishes on the next frame, so the city chosen below is stored before the
		// showroom starts.
		Application.LoadLevel("Scene3Showroom");

		//multiplayer city scene
		int randNum = (int)Random.Range(1f, 100f);
		// The cast gives 1 to 100, so 1 to 50 picks city 1 and 51 to 100 picks city 2. Each is
		// about half.
		if(randNum >= 0 && randNum <= 50){
				PlayerPrefs.SetInt ("mpcity", 1);
				Debug.Log("mpcity = 1");
		}
		else if(randNum >= 51 && randNum <= 100) {
				PlayerPrefs.SetInt ("mpcity", 2);
				Debug.Log("mpcity = 2");
		}
	}
	}
