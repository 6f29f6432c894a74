/*
 * Passes the held host data to the setup component's connect call.
 */
using UnityEngine;

public class ButtonSelection : MonoBehaviour {

	public HostData data;
	public SimpleNET setup;
	
	public void NetworkDataPass () {
		
		setup.ClientConnect(data);
		
	}

}
