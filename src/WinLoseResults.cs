/*
 * Shows a match's V$ result on screen. Awake stores the saved "EarnedVDollar" balance as the
 * starting amount. Win or Lost later reads the balance again and writes the new total and the
 * difference to the UI texts. They must run after the new balance is saved, or the difference
 * shows zero.
 */
using UnityEngine;

public class WinLoseResults : MonoBehaviour {

	int startDollar;
	int vDollarMatch;
	int vDollarEarned;
	public int vDollarLost;
	public UnityEngine.UI.Text vDTotalTxt;
	public UnityEngine.UI.Text vDEarnedTxt;
	public UnityEngine.UI.Text vDLostTxt;
	public SimpleNET networksCall;
	public GameObject vDollarEarnedObj;
	public GameObject trophy;
	public GameObject vDollarLostObj;
	public GameObject Thumb;
	public bool winLost;
	// Use this for initialization
	void Awake () {
		startDollar = PlayerPrefs.GetInt ("EarnedVDollar");
	}

	public void Win(){
		winLost = true;
		vDollarMatch = PlayerPrefs.GetInt ("EarnedVDollar");
		vDTotalTxt.text = "V$ : " + vDollarMatch.ToString ();
		// Earned is the new balance minus the starting one: 500 at start and 750 now shows 250.
		vDEarnedTxt.text = "V$ Earned : " + (vDollarMatch - startDollar).ToString();
	}

	public void Lost(){
		winLost = true;
		vDollarMatch = PlayerPrefs.GetInt ("EarnedVDollar");
		vDTotalTxt.text = "V$ : " + vDollarMatch.ToString ();
		// The amount lost follows the minus sign: start 500 and 300 now shows "-200".
		vDLostTxt.text = "V$ Lost : -" + (startDollar - vDollarMatch).ToString();
	}
}
