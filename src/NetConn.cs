/*
 * Shows the text object once a network connection succeeds; a failed connection changes nothing.
 */
using UnityEngine;
using TNet;
using UnityEngine.UI;

[RequireComponent(typeof(TNObject))]
public class NetConn : MonoBehaviour {

	public Text txt;
	public Image img;
	
	void OnNetworkConnect (bool success, string message) { if (success) txt.gameObject.SetActive(true); }
		
}
