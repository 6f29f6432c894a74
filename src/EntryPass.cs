using UnityEngine;

/// <summary>
/// The stunt-park gate: without the pass, the car's MainBody opens the pass panel.
/// </summary>
public class EntryPass : MonoBehaviour {

	public GameObject passUIBtn;
	public int premium;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "MainBody" && PlayerPrefs.GetInt ("purchsd") != 1) 
		{
			passUIBtn.SetActive (true);
			premium = 1;
		}
	}
}
