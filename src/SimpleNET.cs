/*
 * Runs a two-player wagered race lobby and match on Unity's legacy networking, plus an offline
 * race against a randomly driven car. Each frame, Update refreshes the balance labels, polls the
 * master server's host list and adds fake AI rooms to it, runs the 3-2-1 countdown and handles the
 * back key. Hosting registers a room whose comment carries the bid. When a client connects,
 * InitiateGame spawns one car per side, and the Win/Lost RPC pair settles the result. Won and Lose
 * then update the PlayerPrefs balance against startVD, the balance read in Start. DCWait is the
 * shared teardown that every exit path calls before loading another scene.
 */
using UnityEngine;
using System;
using UnityEngine.UI;


/// <summary>
/// Sits on the lobby object and owns the lobby UI, the networked match state and the PlayerPrefs
/// reward bookkeeping for one scene load.
/// </summary>
public class SimpleNET : MonoBehaviour {

    //objects not disabled/enabled
    public GameObject loadingDock, carInUse, uiBg, uiHostArea, uiJoinArea, uiJoinText;
    public GameObject uiBtnEarnFreeVD, uiLoading, uiWon, uiLost, uiWarn, uiLeftTxt;
    public GameObject uiControls, uiTotalTxt, uiXPText, uiVDollarLogo, uiXPLogo;
    public GameObject uiEarnedTxt, uiLostTxt, uiLobby, uiInsufficient, uiDisableBtn;
    public GameObject disable, carControl, wonDailyReward, lostDailyReward, adShow;
    public UnityEngine.UI.Text ui321, vAmount, uiXPTxt;
    public float waiting;
    /// <summary>
    /// Balance ceiling for a hosted bid; HostsSetup rejects anything above it.
    /// </summary>
    public int xP, maxBid;
    //ui lobby
    public Transform _gameSelectionButton, _gameSelectionAIButton, _roomsGrid;
    public Text bidError, gameNameError;
    public InputField bidInput, gameNameInput;
    /// <summary>
    /// bidAmount is the stake used by Won and Lose; aiMatch becomes 2 once an AI race starts.
    /// </summary>
    public int bidAmount, aiMatch = 1;
    public string gameName, lastTried = string.Empty, playersGameName = string.Empty, yourgamesname;
    public RectTransform rectTLoadingdock;
    /// <summary>
    /// Stays true until the fake AI rooms have been added once, so they are created a single time
    /// per scene.
    /// </summary>
    private bool aIHostList = true;
    public GameObject vsLevel;
    private string rateText = "How about a rating on the Store, then?";
    private string rateUrl = "https://play.google.com/store/apps/details?id=com.Selrovia.CarSimulator3D&hl=en";
    public GameObject camera;
    //~ui lobby
    public GameObject[] _cars;
    public GameObject _spawnA, _spawnB;
    /// <summary>
    /// client is never read here, and connected is only cleared, by ToManyConnections.
    /// </summary>
    public bool connected, endTimer, client;
    public float hostTimer;
    public bool connectedToGame, clientConnected, retryConnection, matchStarted, matchRunning, hosting, race;
    public int playercount;
    public WinLoseResults Result;
    public float time, checkTime, countDownTime;
    /// <summary>
    /// EarnedVDollar as read in Start; Won and Lose measure this match's gain or loss from it.
    /// </summary>
    private int startVD;
    public WinningChk[] _netCars;
    /// <summary>
    /// locked makes the reward block in Won and Lose run at most once per scene instance, even if
    /// both are reached.
    /// </summary>
    private bool gameOver, kicked, added, disconnected, locked, hideRooms, adShown, warnPage, AIgameRunning;
    private float VD;
    public int[] amountVDAi;

    //Respawn Pos
    Vector3 constrainP;
    Quaternion constrainR;
    public InternetChecker internetConnect;
    //Rewards
    int dailyReward;
    public int totalWon;

    /// <summary>
    /// Clears any cached list and asks the master server for rooms of game type yourgamesname, so
    /// the first poll in Update has data in flight.
    /// </summary>
    void Awake()
    {
        MasterServer.ClearHostList();
        MasterServer.RequestHostList(yourgamesname);
    }

    /// <summary>
    /// Picks the player's car prefab by matching each entry of _cars against the saved carChoice
    /// name; if none match, carInUse keeps its Inspector value.
    /// </summary>
    void Start()
    {
        internetConnect = GameObject.Find("NetworkArea").GetComponent<InternetChecker>();
        startVD = PlayerPrefs.GetInt("EarnedVDollar");
        foreach (GameObject car in _cars)
            if (car.name == PlayerPrefs.GetString("carChoice"))
            {
                carInUse = car;
            }
    }

    /// <summary>
    /// Adds totalWon to the balance a second time and labels the earnings as double. Example:
    /// totalWon 1000 adds another 1000 and shows "Earned V$: 2000".
    /// </summary>
    public void coinDoublerGet()
    {

        PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") + totalWon);
        uiTotalTxt.GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("EarnedVDollar").ToString();

        uiEarnedTxt.GetComponent<Text>().text = "Earned V$: " + (totalWon * 2).ToString();
    }

    /// <summary>
    /// Ends the match as a win for this side: pays out once, tells the other peer it lost, raises
    /// raceReward by 2 up to 10, adds 10 XP, shows the win panel and disconnects.
    /// </summary>
    public void Won()
    {
        PlayerPrefs.SetInt("winpp", PlayerPrefs.GetInt("winpp") + 1);
        PlayerPrefs.SetInt("mplover", PlayerPrefs.GetInt("mplover") + 1);

        if (!locked)
        {
            locked = true;
            iTween.PunchScale(uiEarnedTxt, new Vector3(2, 2, 0), 2f);
            //reward VD
            uiEarnedTxt.GetComponent<Text>().text = "Earned V$: " + ((PlayerPrefs.GetInt("EarnedVDollar") + bidAmount) - startVD).ToString();
            totalWon = ((PlayerPrefs.GetInt("EarnedVDollar") + bidAmount) - startVD);
            iTween.PunchScale(uiTotalTxt, iTween.Hash("amount", new Vector3(2, 2, 0), "time", 2f, "delay", 1f));
            uiTotalTxt.GetComponent<UnityEngine.UI.Text>().text = (PlayerPrefs.GetInt("EarnedVDollar") + bidAmount).ToString();
            iTween.PunchScale(uiXPText, iTween.Hash("amount", new Vector3(2, 2, 0), "time", 2f, "delay", 2f));
            PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") + bidAmount);
        }
        // Only a host with a connected client relays the loss; the other side's Lost answers with
        // Win, which this side ignores because matchRunning is cleared below.
        if (clientConnected == true)
        {
            GetComponent<NetworkView>().RPC("Lost", RPCMode.Others);
        }
        PlayerPrefs.SetInt("raceReward", PlayerPrefs.GetInt("raceReward") + 2);
        if (PlayerPrefs.GetInt("raceReward") > 10)
        {
            PlayerPrefs.SetInt("raceReward", 10);
        }
        gameOver = true;
        uiControls.SetActive(false);
        uiWarn.SetActive(false);
        uiBg.SetActive(true);
        iTween.RotateFrom(uiWon, new Vector3(0, 180f, 360f), 2f);
        uiWon.SetActive(true);
        uiVDollarLogo.SetActive(true);
        uiXPLogo.SetActive(true);
        uiTotalTxt.SetActive(true);
        uiEarnedTxt.SetActive(true);
        connectedToGame = false;
        matchRunning = false;
        DCWait();
        xP = PlayerPrefs.GetInt("xP");
        PlayerPrefs.SetInt("xP", (xP + 10));
        carControl.SetActive(false);

        // The rating prompt appears on the first win and every even win count, and only while
        // rated is 2, the value stored for "remind later".
        if (PlayerPrefs.GetInt("winpp") == 1 || PlayerPrefs.GetInt("winpp") % 2 == 0)
        {
            if (PlayerPrefs.GetInt("rated") == 2)
            {
                AndroidDialog dialog = AndroidDialog.Create("Car Simulator 3D", "Enjoying This Game?",
                    "Yes!", "Not Really");
                dialog.ActionComplete += OnDialogClose;
            }
        }    
    }

    /// <summary>
    /// Ends the match as a loss: settles the balance once against startVD and the stake, shows the
    /// lose panel, nearly freezes time and disconnects.
    /// </summary>
    public void Lose()
    {
        PlayerPrefs.SetInt("mplover", PlayerPrefs.GetInt("mplover") + 1);
        if (!locked)
        {
            locked = true;
            int earnedVD = PlayerPrefs.GetInt("EarnedVDollar");
            int earnedTotalVD = earnedVD - startVD;
            // Net result after taking the stake. Example: startVD 5000, balance 5000, bid 1500
            // gives -1500, so "Lost V$: 1500" is shown and 3500 is stored. Both branches store
            // startVD plus this amount.
            int earnedVDAmount = earnedTotalVD - bidAmount;
            if (earnedVDAmount < 0)
            {
                //lost
                iTween.PunchScale(uiLostTxt, new Vector3(2, 2, 0), 2f);
                uiLostTxt.GetComponent<Text>().text = "Lost V$: " + ((earnedVDAmount) * -1).ToString();
                PlayerPrefs.SetInt("EarnedVDollar", startVD - (((earnedVDAmount) * -1)));
            }
            else
            {
                //gained
                iTween.PunchScale(uiLostTxt, new Vector3(2, 2, 0), 2f);
                uiLostTxt.GetComponent<Text>().text = "Earned V$: " + ((earnedVDAmount)).ToString();
                PlayerPrefs.SetInt("EarnedVDollar", startVD + earnedVDAmount);
            }

            iTween.PunchScale(uiTotalTxt, iTween.Hash("amount", new Vector3(2, 2, 0), "time", 2f, "delay", 1f));
            uiTotalTxt.GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("EarnedVDollar").ToString();
        }
        gameOver = true;
        uiWarn.SetActive(false);
        uiControls.SetActive(false);
        uiBg.SetActive(true);
        iTween.RotateFrom(uiLost, new Vector3(0, 180f, 360f), 2f);
        uiLost.SetActive(true);
        uiVDollarLogo.SetActive(true);
        uiXPLogo.SetActive(true);
        uiTotalTxt.SetActive(true);
        uiLostTxt.SetActive(true);
        matchRunning = false;
        connectedToGame = false;
        // Slows the scene almost to a stop without pausing it; Escape after game over and the
        // scene-loading methods set it back to 1.
        Time.timeScale = 0.001f;
        DCWait();
        carControl.SetActive(false);
    }

    void Update()
    {
        // Balances of one million or more are shown in millions with two decimals. Example:
        // 2500000 shows "2.50M".
        VD = PlayerPrefs.GetInt("EarnedVDollar");
        if (VD >= 1000000)
        {
            vAmount.text = (VD / 1000000).ToString("F2") + "M";
        }
        else
        {
            vAmount.text = PlayerPrefs.GetInt("EarnedVDollar").ToString();
        }
            uiXPTxt.text = PlayerPrefs.GetInt("xP").ToString();

        // During the pre-race phase only the client advances the countdown and broadcasts it, so
        // both screens show the client's clock.
        if (connectedToGame == true && race == false)
        {
            uiDisableBtn.SetActive(true);
            if (Network.isClient)
            {
                countDownTime = countDownTime + 1 * Time.deltaTime;
                GetComponent<NetworkView>().RPC("Counter", RPCMode.All, countDownTime);
            }
        }
        // An offline AI race has no peer, so the countdown is driven locally through the same
        // Counter method.
        if (AIgameRunning == true)
        {
            countDownTime = countDownTime + 1 * Time.deltaTime;
            Counter(countDownTime);
        }
        // Gathers the cars carrying WinningChk until both racers exist, then stops searching.
        if (connectedToGame == true && added == false)
        {
            _netCars = FindObjectsOfType(typeof(WinningChk)) as WinningChk[];
            if (_netCars.Length == 2)
            {
                added = true;
            }
        }
        // Every 2 seconds before a race, and while not hosting, the room list is rebuilt. The fake
        // AI rooms are added only on the first pass that has internet.
        time = time + Time.deltaTime * 1;
        if (time > 2 && race == false)
        {
            time = 0;
            if (hosting == false)
            {
                RefreshHostList();
                //AI Host
                if (aIHostList == true)
                {
                    aIHostListName();
                }
            }
        }
        // Back key: inside a match it toggles the warning page. Outside a match it reloads the
        // lobby after game over, cancels hosting back to the host/join panels, or otherwise
        // returns to the menu with BackBtn set to 2.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (connectedToGame == true)
            {
                if (warnPage == true)
                {
                    ResumeGame();
                }
                else
                {
                    Warn();
                }
            }
            else if (connectedToGame == false)
            {
                if (gameOver == true)
                {
                    DCWait();
                    Time.timeScale = 1;
                    Application.LoadLevel("networkedScene");
                    int Ad = PlayerPrefs.GetInt("noAds");
                    if (adShown == false && Ad != 1)
                    {
                        adShown = true;
                        adShow.SetActive(true);
                    }
                }
                else if (hosting == true)
                {
                    DCWait();
                    iTween.MoveFrom(uiHostArea, Vector3.up, 2f);
                    loadingDock.SetActive(false);
                    uiHostArea.SetActive(true);
                    uiJoinArea.SetActive(true);
                    uiJoinText.SetActive(true);
                    uiBtnEarnFreeVD.SetActive(true);
                }
                else
                {
                    int Ad = PlayerPrefs.GetInt("noAds");
                    if (adShown == false && Ad != 1)
                    {
                        adShown = true;
                        adShow.SetActive(true);
                      
                    }
                    PlayerPrefs.SetInt("BackBtn", 2);
                    Application.LoadLevel("Menu 1");
                  
                }

            }
        }
    }


 /// <summary>
 /// UI-button version of the back key's "cancel hosting" path: disconnects and restores the host
 /// and join panels.
 /// </summary>
 public void loadingDockUP()
    {
                    DCWait();
                    loadingDock.SetActive(false);
                    iTween.MoveFrom(uiHostArea, Vector3.up, 2f);
                    uiHostArea.SetActive(true);
                    uiJoinArea.SetActive(true);
                    uiJoinText.SetActive(true);
                    uiBtnEarnFreeVD.SetActive(true);
    }

    /// <summary>
    /// Requests a new list, which arrives asynchronously, then removes the previous "Button(Clone)"
    /// room buttons and builds new ones from what PollHostList holds so far.
    /// </summary>
    public void RefreshHostList()
    {
        MasterServer.RequestHostList(yourgamesname);
        if (_roomsGrid.childCount > 0)
        {
            foreach (Transform item in _roomsGrid)
            {
                if (item.name == "Button(Clone)")
                {
                    Destroy(item.gameObject);
                }
            }
        }

        if (MasterServer.PollHostList().Length != 0)
        {
            HostData[] data = MasterServer.PollHostList();

            for (int i = 0; i < data.Length; i++)
            {

                Transform gameSelectionButton = Instantiate(_gameSelectionButton, transform.position, transform.rotation) as Transform;
                gameSelectionButton.SetParent(_roomsGrid);
                Text roomname = gameSelectionButton.GetChild(0).GetComponent<Text>();

                // The button keeps the HostData and a reference back here, so selecting it can
                // call ClientConnect with that room.
                gameSelectionButton.GetComponent<ButtonSelection>().data = data[i];
                gameSelectionButton.GetComponent<ButtonSelection>().setup = this;

                // The room's comment field holds the bid text that HostsSetup registered.
                roomname.text = data[i].gameName + " : V$ " + data[i].comment;

                // Full rooms still get a button, but it is hidden.
                if (data[i].connectedPlayers == data[i].playerLimit)
                {
                    gameSelectionButton.gameObject.SetActive(false);
                }
            }
        }

    }

    /// <summary>
    /// Adds fake opponent rooms with random names and bids, but only while InternetChecker reports
    /// a connection. The button's tag holds its index into amountVDAi.
    /// </summary>
    public void aIHostListName()
    {
        if (internetConnect.internetConnectBool == true)
        {
            Text roomname;
            Transform gameSelectionButton;
            int a = 0;
            int x;
            amountVDAi = new int[4];
            int[] names = new int[4];
            //setup arrays to assing amount of host on list and names
            x = (int)UnityEngine.Random.Range(1f, 3f);
            string[] premadeNames = new string[] {"Racer", "Game Over", "007", "Really?",
                "ravi", "bryce", "bob", "Cai", "EDDIE", "Kai", "Mehtab", "max", "Neal", "Nick", "Roman", "Sam", "Van",
                "Walter", "Zak", "Willam", "Irvin", "Leo", "Louis", "Vince", "Tom", "Teo",
                "Drifter", "Pro Racer", "Finley", "Come on", "Winner", "Car", "Camp", "F1 Racing",
                "FF8", "Paul", "Faster", "Catch me", "Get V$", "Yo Yo", "Way to Fun", "Catch Me",
                "Hell", "Batman Car", "Fly", "Boaster", "NOS", "Paul Walker", "lamborghini", "Remo", "adina",
                "Casey", "Taina", "Faith", "killer", "Whitley", "Macy", "Allen", "Vanessa", "Riya", "Mandi",
                "Kimberly", "Sade", "Kelley", "Royce", "Manda", "Thi", "Berneice", "Ashlie", "Karren", "Tran",
                "Eliza", "Randal", "Johnnie", "Darby", "Brandee", "Brianne", "Valery", "Joya", "Sima", "Alethea",
                "Trista", "Leeann", "Kimiko", "Mollie", "Mana", "Ching", "Risa", "Myrtis",
                "Ahmed", "Evelynn", "Hung", "Mignon", "Jennifer", "Xochitl", "Melda", "Aurelio", "Tuyet", "Marvin",
                "Mae", "Desiree", "Noah", "Allyn", "Windy", "Jacinda", "Sherrie", "Janice", "Taneka", "Gwenn"
            };
            //pick numbers
            names[0] = (int)UnityEngine.Random.Range(0f, 36f);
            names[1] = (int)UnityEngine.Random.Range(37f, 72f);
            names[2] = UnityEngine.Random.Range(72, premadeNames.Length);
            for (; a <= x; a++)
            {
                // A name saved under OSaiName gets its own room first. The key is then deleted so
                // that it appears only once.
                if (PlayerPrefs.HasKey("OSaiName"))
                {

                    // Bids are rounded down to a multiple of 500. Example: 2730 minus 2730 % 500
                    // (230) gives 2500, so bids range from 1000 to 3500.
                    amountVDAi[a] = (int)UnityEngine.Random.Range(1000f, 4000f);
                    int preRound1 = amountVDAi[a] % 500;
                    amountVDAi[a] = amountVDAi[a] - preRound1;
                    gameSelectionButton = Instantiate(_gameSelectionAIButton, transform.position, transform.rotation) as Transform;
                    gameSelectionButton.tag = a.ToString();
                    gameSelectionButton.SetParent(_roomsGrid);
                    roomname = gameSelectionButton.GetChild(0).GetComponent<Text>();
                    roomname.text = PlayerPrefs.GetString("OSaiName") + " : V$ " + amountVDAi[a].ToString();
                    PlayerPrefs.DeleteKey("OSaiName");
                    a++;
                }
                string preName = premadeNames[names[a]];
                amountVDAi[a] = (int)UnityEngine.Random.Range(1000f, 4000f);
                int preRound = amountVDAi[a] % 500;
                amountVDAi[a] = amountVDAi[a] - preRound;
                gameSelectionButton = Instantiate(_gameSelectionAIButton, transform.position, transform.rotation) as Transform;
                gameSelectionButton.tag = a.ToString();
                gameSelectionButton.SetParent(_roomsGrid);
                roomname = gameSelectionButton.GetChild(0).GetComponent<Text>();
                roomname.text = preName + " : V$ " + amountVDAi[a].ToString();
            }
            aIHostList = false;
        }
    }

    /// <summary>
    /// Joins a listed room only if the balance covers its bid, which is parsed from the room
    /// comment. Otherwise it returns with no message.
    /// </summary>
    public void ClientConnect(HostData data)
    {

        if (int.Parse(data.comment) > PlayerPrefs.GetInt("EarnedVDollar"))
        {
            return;
        }
        bidAmount = int.Parse(data.comment);
        Network.Connect(data);

        //when connected will activate countdown and wait for the host to do the same
    }

    /// <summary>
    /// Checks the bid and room name in order: empty, leading zero, above maxBid, above balance,
    /// below 1000, missing name. On the first failure it clears the field and shows the error. If
    /// all pass, it starts a one-client server and registers the room.
    /// </summary>
    public void HostsSetup()
    {
        if (bidInput.text == string.Empty)
        {
            //bid left blank
            bidInput.text = string.Empty;
            bidError.text = "Missing Information";
            return;
        }
        else if (bidInput.text[0].ToString() == "0")
        {
            //can't start with a 0
            bidInput.text = string.Empty;
            bidError.text = "Cant Start With 0";
            return;
        }
        else if (int.Parse(bidInput.text) > maxBid)
        {
            //over max
            bidInput.text = string.Empty;
            bidError.text = "Bid Limit " + maxBid;
            return;
        }
        else if (int.Parse(bidInput.text) > PlayerPrefs.GetInt("EarnedVDollar"))
        {
            //don't have funds
            bidInput.text = string.Empty;
            bidError.text = "Insufficent Funds";
            uiInsufficient.SetActive(true);
            disable.SetActive(true);
            return;
        }
        else if (int.Parse(bidInput.text) < 1000)
        {
            //not meeting min bid
            bidInput.text = string.Empty;
            bidError.text = "Min Bid Amount 1000";
            return;
        }
        else if (gameNameInput.text == string.Empty)
        {
            gameNameInput.text = string.Empty;
            gameNameError.text = "Missing Information";
            return;
        }

        hosting = true;

        loadingDock.SetActive(true);
        uiHostArea.SetActive(false);
        uiJoinArea.SetActive(false);
        uiJoinText.SetActive(false);
        uiBtnEarnFreeVD.SetActive(false);
        gameName = gameNameInput.text;
        bidAmount = int.Parse(bidInput.text);
        // Accepts one connection on port 25005, using NAT punchthrough when the machine has no
        // public address.
        Network.InitializeServer(1, 25005, !Network.HavePublicAddress());
        // The bid text is registered as the room comment, which RefreshHostList displays and
        // ClientConnect parses back into an int.
        MasterServer.RegisterHost(yourgamesname, gameNameInput.text, bidInput.text);
    }

    /// <summary>
    /// Runs on the host. A player arriving mid-match is told the room is full; the first player
    /// triggers InitiateGame on both peers.
    /// </summary>
    void OnPlayerConnected(NetworkPlayer player)
    {

        if (connectedToGame == true)
        {
            GetComponent<NetworkView>().RPC("ToManyConnections", player);
        }
        else
        {
            clientConnected = true;
            GetComponent<NetworkView>().RPC("InitiateGame", RPCMode.All);
        }
    }

    /// <summary>
    /// Undoes Warn: hides the pause panels, restores controls and time, and marks the match as
    /// running again.
    /// </summary>
    public void ResumeGame()
    {
        //enable game ui stuff

        uiBg.SetActive(false);
        uiWarn.SetActive(false);
        uiTotalTxt.SetActive(false);
        uiVDollarLogo.SetActive(false);
        uiXPLogo.SetActive(false);
        uiControls.SetActive(true);
        carControl.SetActive(true);
        matchRunning = true;
        warnPage = false;
        Time.timeScale = 1f;
    }

    //used to close ui under RPC
    void Close321UI()
    {
        ui321.text = string.Empty;
    }

    /// <summary>
    /// Disconnects and loads the showroom with normal time.
    /// </summary>
    public void NewMatch()
    {
        if (connectedToGame == true)
        {
            DCWait();
        }
        DCWait();
        Time.timeScale = 1;
        Application.LoadLevel("Scene3Showroom");
    }

    /// <summary>
    /// Disconnects and restores normal time without loading a scene.
    /// </summary>
    public void MenuScene()
    {
        if (connectedToGame == true)
        {
            DCWait();
        }
        DCWait();
        Time.timeScale = 1;
    }

    /// <summary>
    /// Reaching the finish line on this side counts as a win.
    /// </summary>
    public void FinishLine(string netView)
    {

        Won();
    }

    /// <summary>
    /// Shows the leave-match warning over the race and disables the car controls; Escape or
    /// ResumeGame leaves it.
    /// </summary>
    public void Warn()
    {
        uiControls.SetActive(false);
        uiBg.SetActive(true);
        uiWarn.SetActive(true);
        uiVDollarLogo.SetActive(true);
        uiXPLogo.SetActive(true);
        uiTotalTxt.SetActive(true);
        carControl.SetActive(false);
        warnPage = true;
    }

    /// <summary>
    /// Offers the ad once per match unless noAds is 1. Quitting a running match tells the peer it
    /// won and records a loss here. After game over it reloads whichever networked scene is
    /// current.
    /// </summary>
    public void Exit()
    {
        int Ad = PlayerPrefs.GetInt("noAds");
        if (adShown == false && Ad != 1)
        {
            adShown = true;
            adShow.SetActive(true);
        }

        if (matchRunning == true)
        {
            if (connectedToGame == true)
            {
                GetComponent<NetworkView>().RPC("LeftGame", RPCMode.Others);
                DCWait();
            }
            Lose();
        }
        else if (gameOver == true)
        {
            DCWait();
            if (Application.loadedLevelName == "networkedScene")
            {
                Application.LoadLevel("networkedScene");
            }
            else if (Application.loadedLevelName == "networkedScene2")
            {
                Application.LoadLevel("networkedScene2");
            }
        }

    }

    /// <summary>
    /// Shared teardown: drops this view's buffered RPCs, network-destroys the player's car if there
    /// is one, disconnects and clears hosting.
    /// </summary>
    public void DCWait()
    {
        disconnected = true;
        Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
        if (carInUse != null)
        {
            Network.Destroy(carInUse);
        }
        Network.Disconnect();
        hosting = false;
    }

    void CloseUI()
    {
        ui321.text = string.Empty;
    }

    #region rpcs
    /// <summary>
    /// Sent by a peer that quit mid-match; this side shows the notice and takes the win.
    /// </summary>
    [RPC]
    void LeftGame()
    {
        uiLeftTxt.SetActive(true);
        Won();
    }

    [RPC]
    void InitiateGame()
    {
        GameObject tempCar;
        if (Network.isClient)
        {
            tempCar = (GameObject)Network.Instantiate(carInUse, _spawnB.transform.position, _spawnB.transform.rotation, 0);
            tempCar.GetComponent<Customizations>().netRace = true;
            carInUse = tempCar;
            tempCar.name = "myplayer";
        }
        else
        {
            tempCar = (GameObject)Network.Instantiate(carInUse, _spawnA.transform.position, _spawnA.transform.rotation, 0);
            tempCar.GetComponent<Customizations>().netRace = true;
            carInUse = tempCar;
            tempCar.name = "myplayer";
        }

        uiLoading.SetActive(false);
        uiTotalTxt.SetActive(false);
        uiLobby.SetActive(false);
        uiBg.SetActive(false);
        uiVDollarLogo.SetActive(false);
        uiXPLogo.SetActive(false);
        camera.SetActive(false);
        vsLevel.SetActive(true);
        matchStarted = true;
        matchRunning = true;
        connectedToGame = true;
        adShown = false;
        carControl = GameObject.Find("CarControlObject");
        // Switches carControl to the child that matches the saved control scheme; Won, Lose and
        // Warn toggle this object.
        if (PlayerPrefs.GetString("control") == "tilt")
        {
            carControl = GameObject.Find("CarControlObject/CarTiltControls");
            Debug.Log("Tilt");
        }
        if (PlayerPrefs.GetString("control") == "steer")
        {
            carControl = GameObject.Find("CarControlObject/CarSteerControl");
            Debug.Log("Steer");
        }
        if (PlayerPrefs.GetString("control") == "slider")
        {
            carControl = GameObject.Find("CarControlObject/CarSliderControl");
            Debug.Log("slider");
        }
    }

    /// <summary>
    /// Starts an offline race if the saved AIBidValue fits the balance; otherwise it shows the
    /// insufficient-funds panel. Both cars use plain Instantiate, so nothing is networked.
    /// </summary>
    public void InitiateGameAI()
    {
        aiMatch = 2;

        //preselect data
        if (PlayerPrefs.GetInt("AIBidValue") <= PlayerPrefs.GetInt("EarnedVDollar"))
        {
            bidAmount = PlayerPrefs.GetInt("AIBidValue");
            GameObject tempCar;
            tempCar = Instantiate(carInUse, _spawnB.transform.position, _spawnB.transform.rotation);
            tempCar.GetComponent<Customizations>().enabled = false;
            tempCar.GetComponent<DisableOpponent>().enabled = false;
            carInUse = tempCar;
            tempCar.name = "myplayer";
            GameObject aiPlayer;
            // Int Range excludes the maximum, so the opponent is one of Car_1 to Car_10.
            string carSwap = "Car_" + UnityEngine.Random.Range(1, 11);
            foreach (GameObject car in _cars)
                if (car.name == carSwap)
                {
                    aiPlayer = Instantiate(car, _spawnA.transform.position, _spawnA.transform.rotation);
                    MeshRenderer tempRenderer = aiPlayer.gameObject.transform.Find("CarBody").GetComponent<MeshRenderer>();
                    tempRenderer.material.SetColor("_Color", new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), 1));
                    aiPlayer.GetComponent<DisableOpponent>().enabled = false;
                    aiPlayer.GetComponent<Customizations>().enabled = false;
                    // The opponent drives with random input instead of player input and gets a
                    // random body color.
                    aiPlayer.GetComponent<EVP.VehicleStandardInput>().enabled = false;
                    aiPlayer.GetComponent<EVP.VehicleRandomInput>().enabled = true;
                    aiPlayer.name = "aiplayer";
                }

            camera.SetActive(false);
            uiDisableBtn.SetActive(false);
            uiLoading.SetActive(false);
            uiTotalTxt.SetActive(false);
            uiLobby.SetActive(false);
            uiBg.SetActive(false);
            uiVDollarLogo.SetActive(false);
            uiXPLogo.SetActive(false);
            AIgameRunning = true;
            vsLevel.SetActive(true);
            matchStarted = true;
            matchRunning = true;
            connectedToGame = true;
            adShown = false;
            carControl = GameObject.Find("CarControlObject");
            if (PlayerPrefs.GetString("control") == "tilt")
            {
                carControl = GameObject.Find("CarControlObject/CarTiltControls");
                Debug.Log("Tilt");
            }
            if (PlayerPrefs.GetString("control") == "steer")
            {
                carControl = GameObject.Find("CarControlObject/CarSteerControl");
                Debug.Log("Steer");
            }
            if (PlayerPrefs.GetString("control") == "slider")
            {
                carControl = GameObject.Find("CarControlObject/CarSliderControl");
                Debug.Log("slider");
            }
            Counter(time);
        }
        else
        {
            uiInsufficient.SetActive(true);
        }
    }

    /// <summary>
    /// Received by a client that joined an occupied room: it disconnects, removes every racing car
    /// and clears the message after a second.
    /// </summary>
    [RPC]
    void ToManyConnections()
    {
        ui321.text = "Too Many Connections";
        connected = false;
        Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
        DCWait();

        WinningChk[] netCars = FindObjectsOfType(typeof(WinningChk)) as WinningChk[];
        for (int i = 0; i < netCars.Length; i++)
        {
            Destroy(netCars[i].gameObject);
        }
        Invoke("CloseUI", 1f);
    }

    /// <summary>
    /// The opposite of Lost. The matchRunning guard ends the Win/Lost exchange once one side has
    /// settled.
    /// </summary>
    [RPC]
    void Win()
    {
        if (matchRunning == true)
        {
            GetComponent<NetworkView>().RPC("Lost", RPCMode.Others);
            Won();
        }
    }

    [RPC]
    void Lost()
    {
        if (matchRunning == true)
        {
            GetComponent<NetworkView>().RPC("Win", RPCMode.Others);
            Lose();
        }
    }

    //countdown
    [RPC]
    void Counter(float time)
    {
        if (time < 1)
        {
            ui321.text = "3";
            return;
        }
        else if (time > 1 && time < 2)
        {
            ui321.text = "2";
            return;
        }
        else if (time > 2 && time < 3)
        {
            ui321.text = "1";
            return;
        }
        else if (time > 3)
        {
            ui321.text = "GO!";
            race = true;
            AIgameRunning = false;
            uiDisableBtn.SetActive(false);
        }
        // Reached only on "GO!" or on an exact boundary; it clears the label after one second.
        Invoke("CloseUI", 1f);
    }

    #endregion

    #region extra buttons
    public void share()
    {
        AndroidSocialGate.StartShareIntent("Best Game", "Play Car Simulator Most Wonted https://play.google.com/store/apps/developer?id=Selrovia", string.Empty);

    }

    /// <summary>
    /// Saves the current scene name under LoadedScene before switching to the free-currency scene.
    /// </summary>
    public void AdScene()
    {
        PlayerPrefs.SetString("LoadedScene", Application.loadedLevelName);
        Application.LoadLevel("Scene5FreeVD");
    }

    /// <summary>
    /// Saves the current scene name under LoadedScene before switching to the purchase scene.
    /// </summary>
    public void BuyVDScene()
    {
        PlayerPrefs.SetString("LoadedScene", Application.loadedLevelName);
        Application.LoadLevel("Scene6BuyVD");
    }

    #endregion

    #region popups
    /// <summary>
    /// Stores the rate dialog's outcome in rated: 1 rated, 2 remind later, 3 declined.
    /// </summary>
    void onRatePopUpClose(AndroidDialogResult result)
    {
        switch (result)
        {
            case AndroidDialogResult.RATED:
                PlayerPrefs.SetInt("rated", 1);
                break;
            case AndroidDialogResult.REMIND:
                PlayerPrefs.SetInt("rated", 2);
                break;
            case AndroidDialogResult.DECLINED:
                PlayerPrefs.SetInt("rated", 3);
                break;

        }
    }

    /// <summary>
    /// Yes leads to the store rating popup; No stores rated as 3, which stops the prompt from
    /// appearing again.
    /// </summary>
    void OnDialogClose(AndroidDialogResult result)
    {
        switch (result)
        {
            case AndroidDialogResult.YES:
                AndroidRateUsPopUp rateDialog = AndroidRateUsPopUp.Create("Rate Us", rateText, rateUrl, "Ok, sure", "Later", "No, thanks");
                rateDialog.ActionComplete += onRatePopUpClose;

                break;
            case AndroidDialogResult.NO:
                PlayerPrefs.SetInt("rated", 3);
                break;
        }
    }
    #endregion
}
