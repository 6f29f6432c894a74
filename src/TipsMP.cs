/*
 * Picks the tip list for the saved language index, starts at a random tip and cycles through the
 * list, one tip every four seconds, wrapping to the start; NextTips skips ahead at once. Arabic
 * tips pass through ArabicFixer before display.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ArabicSupport;

public class TipsMP : MonoBehaviour
{
    public int language;

	public Text tipsTxt;

    private int number;

    public string[] tips;

	public string[] tips0; //English
	public string[] tips1; //español
	public string[] tips2; //italiano
	public string[] tips3; //french
	public string[] tips4; //romanian
	public string[] tips5; //dutch
	public string[] tips6; //portugal
	public string[] tips7; //russian
	public string[] tips8; //bulgarian
	public string[] tips9; //hindi
	public string[] tips10; //chinese
	public string[] tips11; //japenese
	public string[] tips12; //korean
	public string[] tips13; //spain
	public string[] tips14; //arabic
	public string[] tips15; //german
	
	void Start ()
	{
		// A missing key reads as 0, so English is the default; values outside 0 to 15 leave tips
		// as assigned in the inspector.
		language = PlayerPrefs.GetInt ("Language");

		if (language == 0) {
			tips = tips0;
		} 
		else if (language == 1) {
			tips = tips1;
		}
		else if (language == 2) {
			tips = tips2;
		}
		else if (language == 3) {
			tips = tips3;
		}
		else if (language == 4) {
			tips = tips4;
		}
		else if (language == 5) {
			tips = tips5;
		}
		else if (language == 6) {
			tips = tips6;
		}
		else if (language == 7) {
			tips = tips7;
		}
		else if (language == 8) {
			tips = tips8;
		}
		else if (language == 9) {
			tips = tips9;
		}
		else if (language == 10) {
			tips = tips10;
		}
		else if (language == 11) {
			tips = tips11;
		}
		else if (language == 12) {
			tips = tips12;
		}
		else if (language == 13) {
			tips = tips13;
		}
		else if (language == 14) {
			tips = tips14;
		}
		else if (language == 15) {
			tips = tips15;
		}
		// The int overload excludes the upper bound, so with 5 tips the start index is 0 to 4.
		number = UnityEngine.Random.Range(0, tips.Length);
		 
		tipsMethod();
	}
	
	void tipsMethod ()
	{
        // Past the end, the index resets to 0 and the first tip shows after 0.1 s instead of the
        // full interval.
        if (number < tips.Length)
        {

            // Arabic Handle
            if (language == 14)
            {
                tipsTxt.text = ArabicFixer.Fix(tips[number], true, false);
            }
            else
            {
                tipsTxt.text = tips[number];
            }
            
            number++;

            Invoke("tipsMethod", 4f);
        }
        else
        {
            number = 0;
            Invoke("tipsMethod", .1f);
        }

	}

	public void NextTips ()
	{
		// Cancelling the pending call first keeps a single display chain; without it each press
		// would start another 4-second loop.
		CancelInvoke ("tipsMethod");
		tipsMethod ();
	}
}
