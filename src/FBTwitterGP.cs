/*
 * Grants a one-time 700 V$ credit for each of three social buttons. The first press opens the
 * page, stores a PlayerPrefs key and schedules ProcessCredit ten seconds later; later presses only
 * show a notice. Every message uses the shared dialog text, which ClearDialog hides five seconds
 * after the latest message.
 */
using UnityEngine;
using UnityEngine.UI;

public class FBTwitterGP : MonoBehaviour {
	public Text currentVDT,dialog;

	public void FBLike()
	{
		if(!PlayerPrefs.HasKey("fbpressed"))
		{
			Application.OpenURL("https://social.example/pages/examplestudio");
			// The key is saved before the credit arrives, so a second press during the ten-second
			// wait already shows the notice.
			PlayerPrefs.SetInt("fbpressed", 1);
			Invoke("ProcessCredit", 10);
		}
		else
		{
			dialog.text = "You Have Already Liked Us";
			dialog.gameObject.SetActive(true);
			// Cancelling first restarts the five-second timer, so a pending hide from an earlier
			// message does not cut this one short.
			CancelInvoke("ClearDialog");
			Invoke("ClearDialog", 5);
		}
		
	}
	public void TwitterFollow()
	{
		if(!PlayerPrefs.HasKey("twitterpressed"))
		{
			Application.OpenURL("https://microblog.example/examplestudio");
			PlayerPrefs.SetInt("twitterpressed",1);
			Invoke("ProcessCredit", 10);
		}
		else
		{
			dialog.text = "You Have Already Followed Us";
			dialog.gameObject.SetActive(true);
			CancelInvoke("ClearDialog");
			Invoke("ClearDialog", 5);
		}
	
	}
	public void GPlus()
	{
		if(!PlayerPrefs.HasKey("GPluspressed"))
		{
			Application.OpenURL("https://plus.example/examplestudio/posts");
				PlayerPrefs.SetInt("GPluspressed",1);
				Invoke("ProcessCredit", 10);
		}
		else
		{
			dialog.text = "You Have Already Followed Us";
			dialog.gameObject.SetActive(true);
			CancelInvoke("ClearDialog");
			Invoke("ClearDialog", 5);
		}
	}
	
	void ProcessCredit()
	{
		int earnVd = PlayerPrefs.GetInt("EarnedVDollar");
		// Adds to the stored balance and then reads it back, so the label shows the saved value.
		PlayerPrefs.SetInt("EarnedVDollar", earnVd+700);
		currentVDT.text = PlayerPrefs.GetInt("EarnedVDollar").ToString();
		dialog.text = "Congradulations 700V$ accredited";
		dialog.gameObject.SetActive(true);
		CancelInvoke("ClearDialog");
		Invoke("ClearDialog", 5);
	}
	
	 void ClearDialog(){
		dialog.gameObject.SetActive(false);
	}
}
