using UnityEngine;
using System.Globalization;

/// <summary>
/// On every car: saves it as the player's choice and paints its body with a colour sent over the
/// network.
/// </summary>
public class Customizations : MonoBehaviour {

	public bool netRace;

	// The spawners match their prefabs' names against "carChoice"; MultiPlayerNET sends "colorSet".
	public void chkSelectingCar()
	{
		PlayerPrefs.SetString ("carChoice", gameObject.name);
		PlayerPrefs.SetString ("colorSet", transform.Find ("CarBody").GetComponent<MeshRenderer> ().sharedMaterial.color.ToString ());
	}

	// Takes "r, g, b, a", what is left of a colour string without "RGBA" and the parentheses.
	public void SendColor(string color)
	{
		string[] c = color.Split (',');
		transform.Find ("CarBody").GetComponent<MeshRenderer> ().material.color = new Color (
			float.Parse (c [0], CultureInfo.InvariantCulture), float.Parse (c [1], CultureInfo.InvariantCulture),
			float.Parse (c [2], CultureInfo.InvariantCulture), float.Parse (c [3], CultureInfo.InvariantCulture));
	}
}
