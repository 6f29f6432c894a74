/*
 * Starts a match against the AI. It stores the bid from amountVDAi picked by this object's tag,
 * "0" to "2", as "AIBidValue". The game starts only when InternetChecker's flag is set.
 */
using UnityEngine;

public class ButtonAI : MonoBehaviour {

	public SimpleNET setup;
	public InternetChecker internetConnect;
	// Use this for initialization
	void Start () {
		setup   = GameObject.Find ("NetworkArea").GetComponent<SimpleNET> ();

		internetConnect = GameObject.Find("NetworkArea").GetComponent<InternetChecker> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void aIButtonSelect()
	{
		internetConnect.InternetCheck ();

		// Any other tag leaves AIBidValue as it was.
		if (this.gameObject.tag == "0") {
			PlayerPrefs.SetInt ("AIBidValue", setup.amountVDAi [0]);
		}
		if (this.gameObject.tag == "1") {
			PlayerPrefs.SetInt ("AIBidValue", setup.amountVDAi [1]);
		}
		if (this.gameObject.tag == "2") {
			PlayerPrefs.SetInt ("AIBidValue", setup.amountVDAi [2]);
		}
		if (internetConnect.internetConnectBool) {

			setup.InitiateGameAI ();
		}
	}

}
