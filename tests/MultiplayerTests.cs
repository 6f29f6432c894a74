// Jobs J41-J50: multiplayer lobbies and races, networking helpers and the small parts.
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

public class MultiplayerTests : Game
{
	/// <summary>
	/// Builds a room-button prefab with a child Text for the room label. A prefab named "Button"
	/// gets ButtonSelection, which joins a player room; any other name gets ButtonAI, which is used
	/// for AI rooms.
	/// </summary>
	static Transform ButtonPrefab(string name)
	{
		GameObject b = Host.Prefab(name);
		var label = new GameObject("Text");
		label.AddComponent<Text>();
		label.transform.SetParent(b.transform);
		if (name == "Button") b.AddComponent<ButtonSelection>();
		else b.AddComponent<ButtonAI>();
		return b.transform;
	}

	/// <summary>
	/// Builds a networked lobby. The starting balance goes into EarnedVDollar, the car choice is
	/// Car_1 and the bid ceiling is 5000. Ten cars named Car_1 to Car_10 each carry a WinningChk.
	/// Text components are added to the three result objects so that later Won, Lose and ad calls
	/// have labels to write into. One frame runs before the SimpleNET is returned.
	/// </summary>
	protected static SimpleNET Lobby(int balance = 5000)
	{
		Host.Reset("networkedScene");
		PlayerPrefs.SetInt("EarnedVDollar", balance);
		PlayerPrefs.SetString("carChoice", "Car_1");
		var race = new GameObject("quick race");
		new GameObject("Main Camera").AddComponent<EVP.VehicleCameraController>().transform.SetParent(race.transform);
		var net = Add<SimpleNET>("NetworkArea");
		net.gameObject.AddComponent<NetworkView>();
		// The internet checker sits on the same object as SimpleNET, and J43 reads it back through
		// internetConnect.
		Host.Wire(net.gameObject.AddComponent<InternetChecker>());
		net.maxBid = 5000;
		net._gameSelectionButton = ButtonPrefab("Button");
		net._gameSelectionAIButton = ButtonPrefab("ButtonAI");
		net._cars = Enumerable.Range(1, 10).Select(i => Car("Car_" + i)).ToArray();
		foreach (GameObject car in net._cars) car.AddComponent<WinningChk>();
		foreach (GameObject text in new[] { net.uiEarnedTxt, net.uiTotalTxt, net.uiLostTxt }) text.AddComponent<Text>();
		new GameObject("CarControlObject");
		Host.Frame();
		return net;
	}

	/// <summary>
	/// Both inputs are filled before HostsSetup reads them. The name defaults to "Room", so tests
	/// pass a name only when they check the name rule.
	/// </summary>
	static void Bid(SimpleNET net, string bid, string name = "Room")
	{
		net.bidInput.text = bid;
		net.gameNameInput.text = name;
		net.HostsSetup();
	}

	[Fact]
	public void J41_Hosting_registers_a_valid_room_and_lists_rooms()
	{
		// An empty bid must fail with no server started. A valid bid of 2000 then starts the
		// server, and that bid is expected to travel as the host's comment string.
		SimpleNET net = Lobby();
		Bid(net, "");
		Assert.Equal("Missing Information", net.bidError.text);
		Assert.False(Network.isServer);
		Bid(net, "2000");
		Assert.True(net.hosting && Network.isServer && net.loadingDock.activeSelf);
		Assert.Equal("2000", MasterServer.PollHostList().Single().comment);
		// A second room with comment "1000" is registered by hand and given two connected players.
		// RefreshHostList is expected to list both rooms but leave the second button inactive. The
		// first label joins the name and the bid as "Room : V$ 2000".
		MasterServer.RegisterHost("", "Full", "1000");
		MasterServer.PollHostList()[1].connectedPlayers = 2;
		net.RefreshHostList();
		Assert.Equal(2, net._roomsGrid.childCount);
		Assert.Equal("Room : V$ 2000", net._roomsGrid.GetChild(0).GetChild(0).GetComponent<Text>().text);
		Assert.False(net._roomsGrid.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void J41_Hosting_refuses_each_invalid_bid_or_name()
	{
		// With a balance of 3000 and a ceiling of 5000, each case hits one rule: a leading zero,
		// 6000 over the ceiling, 4000 over the balance, and 999 under the 1000 minimum. 6000 is
		// also over the balance yet must report the bid limit, so the limit is checked before
		// funds. Every refusal clears the bid input.
		SimpleNET net = Lobby(3000);
		var refusals = new[] { ("", "Room", "Missing Information"), ("0500", "Room", "Cant Start With 0"), ("6000", "Room", "Bid Limit 5000"),
			("4000", "Room", "Insufficent Funds"), ("999", "Room", "Min Bid Amount 1000") };
		foreach (var (bid, name, error) in refusals)
		{
			Bid(net, bid, name);
			Assert.Equal(error, net.bidError.text);
			Assert.Equal("", net.bidInput.text);
		}
		// The insufficient-funds panel raised by the 4000 case is still up after the later 999
		// refusal.
		Assert.True(net.uiInsufficient.activeSelf);
		// A valid bid with an empty name fails on the name field, and nothing is hosted or
		// registered.
		Bid(net, "1000", "");
		Assert.Equal("Missing Information", net.gameNameError.text);
		Assert.False(net.hosting);
		Assert.Empty(MasterServer.PollHostList());
	}

	[Fact]
	public void J42_Joining_checks_the_bid_then_the_host_starts_the_game()
	{
		SimpleNET net = Lobby(3000);
		var button = new GameObject("Join").AddComponent<ButtonSelection>();
		button.setup = net;
		// The first host asks 9000 against a balance of 3000, so the join is expected to be
		// refused with no client connection. Lowering the comment to 2000 lets the join go
		// through, and 2000 becomes bidAmount.
		button.data = new HostData { gameName = "Rich", comment = "9000", playerLimit = 2, connectedPlayers = 1 };
		button.NetworkDataPass();
		Assert.False(Network.isClient);
		button.data.comment = "2000";
		button.NetworkDataPass();
		Assert.True(Network.isClient);
		Assert.Equal(2000, net.bidAmount);
		// The joining player's car is expected at _spawnB and marked netRace, with the lobby
		// hidden.
		GameObject me = GameObject.Find("myplayer");
		Assert.Equal(net._spawnB.transform.position, me.transform.position);
		Assert.True(me.GetComponent<Customizations>().netRace);
		Assert.False(net.uiLobby.activeSelf);
		// A second, disabled SimpleNET that connects with the same host data is expected to report
		// "Too Many Connections" on its own ui321.
		var peer = Add<SimpleNET>("Peer");
		peer.gameObject.AddComponent<NetworkView>();
		peer.enabled = false;
		Network.Connect(button.data);
		Assert.Equal("Too Many Connections", peer.ui321.text);
	}

	[Fact]
	public void J43_AI_race_lists_rooms_spawns_both_cars_and_counts_down()
	{
		// The fixed seed makes the AI bids repeatable. The test relies only on each bid being at
		// least 1000 and a multiple of 500.
		Random.InitState(5);
		SimpleNET net = Lobby();
		Host.Frame();
		Assert.True(net.internetConnect.internetConnectBool);
		net.aIHostListName();
		Assert.Equal(2, net._roomsGrid.childCount);
		Assert.All(net.amountVDAi.Take(2), v => Assert.True(v >= 1000 && v % 500 == 0));
		Transform room = net._roomsGrid.GetChild(0);
		// Each AI room's tag holds its index as text. Selecting room 0 is expected to store
		// amountVDAi[0] as AIBidValue.
		Assert.Equal("0", room.tag);
		Host.Frame();
		room.GetComponent<ButtonAI>().aIButtonSelect();
		Assert.Equal(net.amountVDAi[0], PlayerPrefs.GetInt("AIBidValue"));
		GameObject ai = GameObject.Find("aiplayer");
		Assert.NotNull(GameObject.Find("myplayer"));
		Assert.True(ai.GetComponent<EVP.VehicleRandomInput>().enabled);
		// The countdown starts at "3", and after a little over three seconds it must read "GO!"
		// with race set.
		Assert.Equal("3", net.ui321.text);
		Host.Run(3.1f);
		Assert.Equal("GO!", net.ui321.text);
		Assert.True(net.race);
	}

	[Fact]
	public void J43_Waypoints_lead_the_AI_and_the_finish_decides()
	{
		Random.InitState(1);
		Host.Reset("networkedScene");
		var wp = Add<Waypoint>();
		var wp2 = Add<Waypoint2>();
		// Each Transform field of Waypoint is placed on the x axis at the number after the first
		// two characters of its name. The waypoint's own x position then shows which point it has
		// reached.
		foreach (var f in typeof(Waypoint).GetFields().Where(f => f.FieldType == typeof(Transform)))
			((Transform)f.GetValue(wp)).position = new Vector3(int.Parse(f.Name.Substring(2)), 0, 0);
		var ai = new GameObject("aiplayer");
		var body = Box("MainBody", 0, 0);
		body.transform.SetParent(ai.transform);
		var look = new GameObject("wheel").AddComponent<VehicleWPLookAt>();
		look.transform.SetParent(ai.transform);
		var target = new GameObject("WPTrigger");
		target.transform.SetParent(new GameObject("quick race").transform);
		target.transform.position = new Vector3(10, 0, 1);
		Host.Frame();
		int start = wp.wp;
		// The first MainBody touch advances wp. The touch on Waypoint2 and a second MainBody touch
		// must not advance it again, so after one frame wp is start + 1 and the waypoint sits at x
		// = start + 1.
		Touch(wp, body);
		Touch(wp2, body);
		Touch(wp, Box("MainBody", 5));
		Host.Frame();
		Assert.Equal(start + 1, wp.wp);
		Assert.Equal(start + 1, wp.transform.position.x);
		Assert.Equal(35f, look.transform.localEulerAngles.y, 1);
		SimpleNET net = Lobby();
		// A WinningChk on myplayer that touches Win_stage is expected to set winpp to 1, and the
		// stage is gone one frame later.
		var me = new GameObject("myplayer").AddComponent<WinningChk>();
		Host.Frame();
		Touch(me, Box("Win_stage", 50));
		Assert.Equal(1, PlayerPrefs.GetInt("winpp"));
		Host.Frame();
		Assert.Null(GameObject.Find("Win_stage"));
	}

	[Fact]
	public void J44_Won_pays_the_bid_and_Lose_settles_the_balance()
	{
		SimpleNET net = Lobby();
		PlayerPrefs.SetInt("rated", 2);
		PlayerPrefs.SetInt("raceReward", 9);
		// From the 5000 lobby balance, a 1000 bid makes Won leave 6000 and raise raceReward from 9
		// to 10. Answering NO to its single popup moves rated from 2 to 3.
		net.bidAmount = 1000;
		net.Won();
		Assert.Equal(6000, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.Equal("Earned V$: 1000", net.uiEarnedTxt.GetComponent<Text>().text);
		Assert.Equal(10, PlayerPrefs.GetInt("xP"));
		Assert.Equal(10, PlayerPrefs.GetInt("raceReward"));
		Assert.Equal(1, PlayerPrefs.GetInt("winpp"));
		Assert.Equal(1, PlayerPrefs.GetInt("mplover"));
		AndroidPopUp.Open.Single().Answer(AndroidDialogResult.NO);
		Assert.Equal(3, PlayerPrefs.GetInt("rated"));
		// coinDoublerGet pays the bid once more: 6000 + 1000 = 7000.
		net.coinDoublerGet();
		Assert.Equal(7000, PlayerPrefs.GetInt("EarnedVDollar"));

		net = Lobby();
		net.bidAmount = 1000;
		// Lose on a fresh 5000 balance takes the 1000 bid, leaving 4000.
		net.Lose();
		Assert.Equal(4000, PlayerPrefs.GetInt("EarnedVDollar"));
		Assert.Equal("Lost V$: 1000", net.uiLostTxt.GetComponent<Text>().text);
		Assert.True(net.uiLost.activeSelf);
		var results = Add<WinLoseResults>();
		// The expected 600 equals 4600 less the 4000 left by Lose; the total line shows the
		// current balance.
		PlayerPrefs.SetInt("EarnedVDollar", 4600);
		results.Win();
		Assert.Equal("V$ Earned : 600", results.vDEarnedTxt.text);
		Assert.Equal("V$ : 4600", results.vDTotalTxt.text);
	}

	[Fact]
	public void J44_Match_menus_escape_and_no_internet()
	{
		SimpleNET net = Lobby();
		// InitiateGameAI starts a match. Escape then closes the warning while matchRunning stays
		// set.
		net.InitiateGameAI();
		net.Warn();
		Assert.True(net.uiWarn.activeSelf);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(net.uiWarn.activeSelf);
		Assert.True(net.matchRunning);
		net.share();
		Assert.Single(AndroidSocialGate.Sent);
		// Exiting a running match is expected to show the loss panel together with the ad panel.
		net.Exit();
		Assert.True(net.uiLost.activeSelf);
		Assert.True(net.adShow.activeSelf);
		// The current scene is saved as LoadedScene before the purchase scene loads; BackButton
		// returns to that scene.
		net.BuyVDScene();
		Host.Frame();
		Assert.Equal("Scene6BuyVD", Application.loadedLevelName);
		Assert.Equal("networkedScene", PlayerPrefs.GetString("LoadedScene"));

		Host.Reset("networkedScene");
		// With no reachability the checker shows its no-internet panel and its blocker, and
		// BtnExit loads "Menu 1".
		Host.Reachability = NetworkReachability.NotReachable;
		var check = Add<InternetChecker>();
		Host.Frame();
		Assert.True(check.uiNoInternet.activeSelf && check.disable.activeSelf);
		check.BtnExit();
		Host.Frame();
		Assert.Equal("Menu 1", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds a TNet racer that uses the given car as its only prefab. The TNObject, camera
	/// controller and vehicle manager are attached before the test connects.
	/// </summary>
	static MultiPlayerNET Racer(string name, GameObject car)
	{
		var racer = Add<MultiPlayerNET>(name);
		racer.gameObject.AddComponent<TNObject>().uid = 7;
		racer._cars = new[] { car };
		racer.MainCamera.AddComponent<EVP.VehicleCameraController>();
		racer.vMan = new GameObject("Vehicles").AddComponent<EVP.VehicleManager>();
		return racer;
	}

	[Fact]
	public void J45_TNet_race_mirrors_the_cars_and_counts_down()
	{
		var race = new GameObject("quick race");
		new GameObject("Main Camera").AddComponent<EVP.VehicleCameraController>().transform.SetParent(race.transform);
		GameObject car = Car("AutoSync Cube 1");
		car.AddComponent<SelfRename>();
		var conn = Add<NetConn>();
		conn.txt.gameObject.SetActive(false);
		new GameObject("NetworkArea").AddComponent<TNObject>();
		MultiPlayerNET a = Racer("RacerA", car), b = Racer("RacerB", car);
		// The stored colour string is expected to be parsed and applied as pure red to the CarBody
		// material of the other player.
		PlayerPrefs.SetString("colorSet", "RGBA(1.000, 0.000, 0.000, 1.000)");
		// Connecting shows the connection text at once. Two frames then let both cars spawn: the
		// local clone is tagged myplayer with Customizations on, and the mirror otherPlayer has
		// Customizations off and no Rigidbody.
		TNManager.Connect(true, 1);
		Assert.True(conn.txt.gameObject.activeSelf);
		Host.Frame();
		Host.Frame();
		GameObject mine = GameObject.Find("AutoSync Cube 1(Clone)"), other = GameObject.Find("otherPlayer");
		Assert.Equal("myplayer", mine.tag);
		Assert.True(mine.GetComponent<Customizations>().enabled);
		Assert.Equal("otherplayer", other.tag);
		Assert.False(other.GetComponent<Customizations>().enabled);
		Assert.True(other.GetComponent<TNObject>().enabled);
		Assert.Null(other.GetComponent<Rigidbody>());
		Assert.Equal(new Color(1, 0, 0, 1), other.transform.Find("CarBody").GetComponent<MeshRenderer>().material.color);
		Assert.Equal("3", b.ui321.text);
		// After 3.1 seconds the countdown reads "GO!", and 0.6 seconds later ui321 is disabled.
		Host.Run(3.1f);
		Assert.Equal("GO!", a.ui321.text);
		Host.Run(0.6f);
		Assert.False(b.ui321.enabled);
	}

	[Fact]
	public void J46_TNet_arrays_round_trip_and_bad_lengths_are_refused()
	{
		var stream = new MemoryStream();
		// A mixed array that includes null must read back equal. Passing an argument to ReadArray
		// puts that argument before the items it reads.
		new BinaryWriter(stream).WriteArray(1, "two", null, 2.5f, true);
		stream.Position = 0;
		Assert.Equal(new object[] { 1, "two", null, 2.5f, true }, new BinaryReader(stream).ReadArray());
		stream.Position = 0;
		Assert.Equal(new object[] { "first", 1, "two", null, 2.5f, true }, new BinaryReader(stream).ReadArray("first"));
		// A negative count, and a count of 99 with only one byte behind it, must both throw
		// IOException instead of being read.
		foreach (int count in new[] { -1, 99 })
		{
			var bad = new MemoryStream();
			var w = new BinaryWriter(bad);
			TNet.Serialization.WriteInt(w, count);
			w.Write((byte)0);
			bad.Position = 0;
			Assert.Throws<IOException>(() => new BinaryReader(bad).ReadArray());
		}
		// CombineArrays is expected to return its arguments as one array.
		Assert.Equal(new object[] { 0, 1, 2 }, BinaryExtensions.CombineArrays(0, 1, 2));
	}

	[Fact]
	public void J47_Legacy_spawn_chat_and_disconnect()
	{
		GameObject car = Host.Prefab("Car");
		car.AddComponent<Customizations>();
		// Both spawners share one car prefab and the spawn point (0, 0, 9). B stays disabled while
		// A starts the server and is enabled only after Connect.
		RandNetSpawn a = Add<RandNetSpawn>("A"), b = Add<RandNetSpawn>("B");
		foreach (RandNetSpawn s in new[] { a, b })
		{
			s.gameObject.AddComponent<NetworkView>();
			s._cars = new[] { car };
			s._spawnB.transform.position = new Vector3(0, 0, 9);
		}
		a.text = "hello";
		b.enabled = false;
		Network.InitializeServer(1, 25005, false);
		MasterServer.RegisterHost("game", "room", "0");
		Host.Frame();
		Assert.Equal(new Vector3(0, 0, 9), GameObject.Find("myplayer").transform.position);
		Network.Connect(MasterServer.PollHostList()[0]);
		b.enabled = true;
		Host.Frame();
		// Space is expected to send A's text. The shown messages, sorted descending, are "hello"
		// and an empty one.
		Host.PressKey(KeyCode.Space);
		Host.Frame();
		Assert.Equal(new[] { "hello", "" }, AndroidMessage.Shown.OrderBy(s => s).Reverse());
		// The client leaves: the server removes the client's car and keeps its own.
		Network.Disconnect();
		Host.Frame();
		Assert.Equal(new Vector3(0, 0, 9), ((Customizations)Object.FindObjectsOfType(typeof(Customizations)).Single()).transform.position);
	}

	[Fact]
	public void J48_RTM_packet_sets_the_remote_axis()
	{
		// A local Horizontal axis of 0.25 appears in horizontalMovement. A packet's first letter
		// picks the axis and the rest is the value, so "h0.5" sets networkH to 0.5 and "v-1" sets
		// networkV to -1.
		var net = Add<NetworkTest>();
		Host.Axis("Horizontal", 0.25f);
		Host.Frame();
		Assert.Equal(0.25f, net.horizontalMovement);
		GooglePlayRTM.Receive(new GP_RTM_Network_Package(Encoding.UTF8.GetBytes("h0.5")));
		Assert.Equal(0.5f, net.networkH);
		GooglePlayRTM.Receive(new GP_RTM_Network_Package(Encoding.UTF8.GetBytes("v-1")));
		Assert.Equal(-1f, net.networkV);
	}

	[Fact]
	public void J49_PlayMaker_action_adds_the_mixing_transform_and_finishes()
	{
		var go = new GameObject("Body");
		go.AddComponent<Animation>().AddClip(new AnimationClip(), "wave");
		var shoulder = new GameObject("shoulder");
		shoulder.transform.SetParent(new GameObject("upper").transform);
		shoulder.transform.parent.SetParent(go.transform);
		var action = new HutongGames.PlayMaker.Actions.AddMixingTransform();
		// Reset runs before the fields are set because it restores their defaults. The path
		// "upper/shoulder" resolves under Body, so the single mixing transform must be that
		// shoulder, and OnEnter must leave the action finished.
		action.Reset();
		action.gameObject = new HutongGames.PlayMaker.FsmOwnerDefault { GameObject = go };
		action.animationName = "wave";
		action.transform = "upper/shoulder";
		action.OnEnter();
		Assert.Same(shoulder.transform, go.GetComponent<Animation>()["wave"].mixingTransforms.Single());
		Assert.True(action.Finished);
	}

	[Fact]
	public void J50_Parse_button_parses_the_text()
	{
		// After one frame, a tap at (20, 80) is expected to hit the parse button, which leaves
		// 3.25 in test.
		var test = Add<Test>();
		Host.Frame();
		Host.Tap(new Vector3(20, 80, 0));
		Host.Frame();
		Assert.Equal(3.25f, test.test);
	}
}
