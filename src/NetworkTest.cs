using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using System.Globalization;

/// <summary>
/// Reads local input axes each frame and takes in remote axis values sent as text packets from the
/// real-time multiplayer service.
/// </summary>
public class NetworkTest : MonoBehaviour {

	public float horizontalMovement;
	public float verticalMovement;

	public float networkH;
	public float networkV;

	public float physics;
	public float myFloat;
	public Text text;

	void Awake () {
		
	}
	
	void Start () {
		GooglePlayRTM.ActionDataRecieved += OnGCDataReceived;

	}

	void OnDestroy () {
		GooglePlayRTM.ActionDataRecieved -= OnGCDataReceived;
	}

	void Update () {

		horizontalMovement = Input.GetAxis ("Horizontal");
		verticalMovement = Input.GetAxis ("Vertical");

		Movement ();
	}

	void Movement(){
		// Each axis value gets a leading letter so a receiver can tell them apart, e.g. "h0.5" or
		// "v-1"; numbers are written in the invariant culture, as the receiver reads them.
		EncodeData ("h"+ horizontalMovement.ToString (CultureInfo.InvariantCulture));
		EncodeData ("v"+ verticalMovement.ToString (CultureInfo.InvariantCulture));
	}

	void EncodeData(string data){
		UTF8Encoding encoding = new UTF8Encoding ();
		byte[] bytes = encoding.GetBytes (data);
	}

	/// <summary>
	/// The loop stops at the first 'h' or 'v' in the packet. Every copy of that letter is stripped
	/// and the rest is parsed as a float in the invariant culture.
	/// </summary>
	void OnGCDataReceived(GP_RTM_Network_Package package){
		UTF8Encoding enc = new UTF8Encoding ();
		string decodes = enc.GetString (package.buffer);

		foreach (char a in decodes) {
			if (a.ToString () == "h") {
				networkH = float.Parse (decodes.Replace("h", String.Empty), CultureInfo.InvariantCulture);
				break;
			}
			else if (a.ToString() =="v") {
				networkV = float.Parse (decodes.Replace("v", String.Empty), CultureInfo.InvariantCulture);
				break;
			}

		}

		if (networkV != 0 && networkH != 0) {
			networkH = 0;
		}
	}

}
