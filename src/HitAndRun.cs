using UnityEngine;

/// <summary>
/// On the player car, enabled in cop mode: the cop car's touch busts the player once.
/// </summary>
public class HitAndRun : MonoBehaviour {

	public bool busted;

	// Collisions reach disabled scripts too, so the enabled flag is checked here.
	void OnCollisionEnter(Collision collision)
	{
		if (!enabled || busted || collision.transform.root.name != "copCar")
			return;
		busted = true;
		PlayerPrefs.SetInt ("bustedpp", PlayerPrefs.GetInt ("bustedpp") + 1);
		Busted bustedScreen = FindObjectOfType<Busted> ();
		bustedScreen.busted.SetActive (true);
		bustedScreen.uiDisableBtn.SetActive (true);
		GetComponent<EVP.RigidbodyPause> ().pause = true;
	}
}
