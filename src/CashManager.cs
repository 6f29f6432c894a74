using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the V$ text: shows the EarnedVDollar balance.
/// </summary>
public class CashManager : MonoBehaviour {

	public void cashUpdate()
	{
		GetComponent<Text> ().text = PlayerPrefs.GetInt ("EarnedVDollar").ToString ();
	}
}
