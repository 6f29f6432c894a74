using UnityEngine;
using EVP;

/// <summary>
/// Attach to each networked car. It decides once, in Start, whether this instance is the local
/// player's car or an opponent's.
/// </summary>
[AddComponentMenu("Networking/DisableOpponent.cs")]
public class DisableOpponent : MonoBehaviour {
	VehicleCameraController cameraController; 	//for accessing the VehicleCameraController
	string carObj; 	//for accessing the name object
	TNObject tno; 	//will hold TNObject component
	public uint tnoId; 	//variable for the uinque uid of player
		
	// Use this for initialization
	void Start () {
		tno = GetComponent<TNObject>(); 	// set tno to the TNObject components, this is on all gameobjects with Network/Player prefab
		cameraController = GameObject.Find("quick race/Main Camera").GetComponent<VehicleCameraController>(); //for accessing the camera controller script for the particular car which is instantiated
		// tnoId must be set on the prefab or by the spawner before Start runs. Otherwise no car
		// matches and every car is treated as an opponent.
		if(tno.uid == tnoId){ 	//if tno id is equal to the id of player instantiated their tno id, then change its tag for car detection
			carObj = gameObject.name; 	//then set the carObj name
			cameraController.carObj = carObj; 	//set it to the camera controller
			gameObject.tag = "myplayer"; 	//change the tag to your car, used for controlling others inputs
		} else {
			gameObject.tag = "otherplayer"; 	//change the tag for opponent cars, used for controlling others inputs
		}
		// carObj is set only for the local car, so for opponents it stays null and this check
		// always passes.
		if(transform.name != carObj) { 	//if not its own player object, then get components of TNObject and TNAutoSync scripts
			TNObject tnObject = gameObject.GetComponent<TNObject>();
			TNAutoSync autoSync = gameObject.GetComponent<TNAutoSync>();
			MonoBehaviour[] behaviours = gameObject.GetComponents<MonoBehaviour>(); 	//gets all the input and network components
			foreach(MonoBehaviour behaviour in behaviours){ 	//disable the components
				// TNObject and TNAutoSync stay enabled so the opponent's position keeps arriving
				// over the network while local input and driving scripts are off.
				if(!behaviour.Equals(tnObject) && !behaviour.Equals(autoSync)) {
					behaviour.enabled = false;
				}
			}
			// Without a Rigidbody, local physics cannot push the opponent away from its synced
			// position.
			Destroy(gameObject.GetComponent<Rigidbody>()); 	//destroy the rigidbody component on opponent cars
		}
	} 	//Start
} 	//class
