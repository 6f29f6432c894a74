/*
 * Runs a two-player race over TNet: each client spawns its own car, then shares that car's details
 * and a synchronised count-down with the peer through remote calls. Start calls SelectedCar, which
 * spawns the local car and sets isInstantiated; Update then sends RFC 3 once so the peer builds a
 * matching copy in InitiateGame. While the player count is one, Update also grows countDownTime
 * and broadcasts it as RFC 2, which Counter turns into the 3-2-1-GO! text.
 */
using UnityEngine;
using EVP;
using TNet;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MultiPlayerNET : MonoBehaviour {

    public Text ui321;

    public bool isConnected = false;

    public float countDownTime;
    public bool race;

    public GameObject uiDisableBtn;
    public GameObject camera;

    public GameObject MainCamera;

	public GameObject carInUseA;
	public GameObject carInUseB;
	public GameObject[] _cars;
	public GameObject _spawnA;
	public GameObject _spawnB;

	public bool matchStarted = false;
	public bool matchRunning = false;

	public GameObject carControl;

	private GameObject playerCarA;
	private GameObject playerCarB;

    bool adShown = false;

    string carN;
    string carColor;
    string carPos;
    /// <summary>
    /// Network id given to the local car; sent to the peer so both copies share it.
    /// </summary>
    uint tnoId;

   /// <summary>
   /// Set by SelectedCar and cleared by Update after the single RFC 3 send, so car details go out
   /// only once.
   /// </summary>
   private bool isInstantiated;

   TNObject tno;

    public TNManager tnMan;
    public VehicleManager vMan;

    // Use this for initialization
    void Start () {

		carColor = PlayerPrefs.GetString ("colorSet");

		tno = GetComponent<TNObject>();

		SelectedCar ();

	}

	bool isCar2NotIns = true;

	// Update is called once per frame

	void Update ()
	{

        if(TNManager.players.Count == 1)
        {

            isConnected = true;

            // Set up a coutn down for the match
            if (isConnected && ui321.text != "GO!")
            {
                // Accumulates seconds since the count-down began; it stops once the text reads
                // "GO!", which Counter sets after three seconds.
                countDownTime = countDownTime + 1.0f * Time.deltaTime;
                // Sent to all, including this client, so the local label is driven by the same RFC
                // handler as the peer's.
                tno.Send(2, Target.All, countDownTime);

            }

            if (isInstantiated == true)
            {
                isInstantiated = false;

                tno.Send(3, Target.Others, carN, carColor, tnoId, carPos);


            }

        }

    }


	//
	// SELECT CAR FROM LOBBY
	//

	private void SelectedCar()
	{

		// Only the prefab named "AutoSync Cube 1" is spawned; other entries in _cars are skipped.
		foreach (GameObject car in _cars) {

			if(car.name == "AutoSync Cube 1") {

                // The host takes slot A and any other client slot B, matching how InitiateGame
                // places the remote copy.
                if (TNManager.isHosting)
                {
                    carInUseA = car;
                    carN = car.name;

                    playerCarA = Object.Instantiate(carInUseA, _spawnA.transform.position, _spawnA.transform.rotation) as GameObject;
                    // Random.Range with integers excludes the upper bound, giving ids from 1111 to
                    // 9998.
                    playerCarA.GetComponent<TNObject>().uid = (uint)Random.Range(1111, 9999);
                    tnoId = playerCarA.GetComponent<TNObject>().uid;
                    playerCarA.GetComponent<DisableOpponent>().tnoId = tnoId;
                    carPos = "A";

                    isInstantiated = true;
                }


                else
				{
					carInUseB = car;
                    carN = car.name;
                    playerCarB = Object.Instantiate(carInUseB, _spawnB.transform.position, _spawnB.transform.rotation) as GameObject;
                    playerCarB.GetComponent<TNObject>().uid = (uint)Random.Range(1111, 9999);
                    tnoId = playerCarB.GetComponent<TNObject>().uid;
                    playerCarB.GetComponent<DisableOpponent>().tnoId = tnoId;
                    carPos = "B";

                    isInstantiated = true;

                }

			}

		}

		// The control object activated here is the inspector-assigned one; the lookups below only
		// replace the reference according to the "control" preference.
		carControl.SetActive (true);
		
		if (PlayerPrefs.GetString("control") == "tilt") {
			
			carControl = GameObject.Find ("CarControlObject/CarTiltControls");
			Debug.Log ("Tilt");
		}
		
		if (PlayerPrefs.GetString("control") == "steer") {
			
			carControl = GameObject.Find ("CarControlObject/CarSteerControl");
			Debug.Log ("Steer");
		}
		
		if (PlayerPrefs.GetString("control") == "slider") {
			
			carControl = GameObject.Find ("CarControlObject/CarSliderControl");
			Debug.Log ("slider");
		}

        MainCamera.GetComponent<VehicleCameraController>().enabled = true;

        vMan.gameObject.SetActive(true);

    }

    void Close321UI()
    {
        ui321.text = string.Empty;
    }

    void CloseUI()
    {
        ui321.enabled = false;
    }

    /// <summary>
    /// Maps elapsed seconds to the label: 0.5 gives "3", 1.5 gives "2", 2.5 gives "1", above 3
    /// gives "GO!"; exactly 1, 2 or 3 leaves the text as it was.
    /// </summary>
    [RFC(2)]
    void Counter(float time)
    {
        
        if (time < 1.0f)
        {

            ui321.text = "3";

        }

        if (time > 1.0f && time < 2.0f)
        {
            ui321.text = "2";

        }

        if (time > 2.0f && time < 3.0f)
        {

            ui321.text = "1";

        }

        if (time > 3.0f)
        {
            ui321.text = "GO!";
            race = true;
            uiDisableBtn.SetActive(false);
            Invoke("CloseUI", 0.5f);
            
        }
    }

    /// <summary>
    /// Initiate commlink through TNet to start process
    /// </summary>

    [RFC(3)]
	private void InitiateGame(string carName, string NetCarColor, uint id, string position)
    {
		foreach (GameObject car in _cars) {
			
			if(car.name == "AutoSync Cube 1") {
				
				Customizations _custom;
				string clrParam = NetCarColor;

                // The sender's slot decides the spawn point, so a host's car lands at A on the
                // other client too.
                if(position == "A")
                {
                    carInUseA = car;

                    playerCarA = Object.Instantiate(carInUseA, _spawnA.transform.position, _spawnA.transform.rotation) as GameObject;
                    // Reuses the sender's id so the local copy and the sender's car share one
                    // TNObject id.
                    playerCarA.GetComponent<TNObject>().uid = id;
                    Debug.Log("Id: " + playerCarA.GetComponent<TNObject>().uid);
                    _custom = playerCarA.GetComponent<Customizations>();

                    _custom.netRace = true;
                    
                    // Strips the Color string wrapper, e.g. "RGBA(1.000, 0.000, 0.000, 1.000)"
                    // becomes "1.000, 0.000, 0.000, 1.000", before passing it to SendColor.
                    clrParam = clrParam.Replace("RGBA", string.Empty);
                    clrParam = clrParam.Replace("(", string.Empty);
                    clrParam = clrParam.Replace(")", string.Empty);

                    _custom.SendColor(clrParam);
                    playerCarA.name = "otherPlayer";
                }
                else
                {
                    carInUseB = car;
                    playerCarB = Object.Instantiate(carInUseB, _spawnB.transform.position, _spawnB.transform.rotation) as GameObject;
                    playerCarB.GetComponent<TNObject>().uid = id;
                    Debug.Log("Id: " + playerCarB.GetComponent<TNObject>().uid);
                    _custom = playerCarB.GetComponent<Customizations>();
                    
                    _custom.netRace = true;
                    
                    clrParam = clrParam.Replace("RGBA", string.Empty);
                    clrParam = clrParam.Replace("(", string.Empty);
                    clrParam = clrParam.Replace(")", string.Empty);

                    _custom.SendColor(clrParam);

                    playerCarB.name = "otherPlayer";
                    // Returns early, so the match flags below are not set for a position-B sender.
                    return;
                }
                
			}
			
		}

        matchStarted = true;
        matchRunning = true;
        isConnected = true;
        adShown = false;

    }

}
