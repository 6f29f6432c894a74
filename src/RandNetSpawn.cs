using UnityEngine;

public class RandNetSpawn : MonoBehaviour {

	public GameObject[] _cars;
	public GameObject _spawnA;
	public GameObject _spawnB;

	public string text = string.Empty;

	// Use this for initialization
	void Start () {

		// The client spawns at _spawnA and the server at _spawnB, so the two players never share a
		// start point; both use the first car in _cars.
		if (Network.isClient) {
		
			GameObject go = (GameObject)Network.Instantiate(_cars [0], _spawnA.transform.position, this.transform.rotation, 0);
			// Renamed so the other scripts can find this car by name.
			go.name = "myplayer";
		
		}
		else {
		
			GameObject go = (GameObject)Network.Instantiate(_cars [0], _spawnB.transform.position, this.transform.rotation, 0);
			go.name = "myplayer";
		
		}
	
	}

    void Update()
    {
        // Space sends the current text field to every other peer, not to the sender.
        if (Input.GetKeyDown(KeyCode.Space))
        {

            GetComponent<NetworkView>().RPC("ChatMSGR", RPCMode.Others, text);
        }
    }

	[RPC]
	void ChatMSGR(string msg)
	{
        AndroidMessage.Create("Incomming Message", msg);
    }
		
	/// <summary>
	/// Removes the leaving peer's objects across the network when it leaves.
	/// </summary>
	void OnPlayerDisconnected (NetworkPlayer player) {

		Network.DestroyPlayerObjects(player);
		
	}

}
