/*
 * Drives the Photon lobby, the TrollNetwork layer and the online battle through the test host,
 * using the player, rpc and frames commands and RPCFromOther to act as the other peer. Every test
 * class derives from OnlineTest, whose Dispose resets Photon and puts netOption back to 0.
 * OnlineLobbyTests.Start also resets Photon before opening a scene, so no room or connection
 * carries over between tests. Host types a room name and clicks StartServer. The battle tests
 * build on it and let a second player join, so BattleMode loads with this peer as master.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Leaves Photon and TrollNetwork as a fresh run has them (netOption 0), for the tests of other issues.</summary>
public abstract class OnlineTest : System.IDisposable
{
	/// <summary>
	/// xUnit calls Dispose after each test, so a room, a connection or the Photon option (netOption
	/// 1, which StateSyncPhoton sets) cannot leak into the next test.
	/// </summary>
	public void Dispose()
	{
		PhotonNetwork.Reset();
		TrollNetwork.netOption = 0;
	}
}

public class OnlineLobbyTests : OnlineTest
{
	public const string Ui = "UI Root (2D)/Camera/Anchor/";

	/// <summary>A fresh Photon, then the host on SCENE.</summary>
	public static Host.Session Start(string scene, StringWriter output = null)
	{
		PhotonNetwork.Reset();
		return TestHost.Start(scene, output);
	}

	public static void Host(Host.Session session, string roomName)
	{
		session.Run("type " + Ui + "RoomName " + roomName, "click " + Ui + "StartServer");
	}

	static string[] Titles(string list)
	{
		// Returns the title texts of the server buttons under the given list, in hierarchy order,
		// which the room-list test compares with hosting order.
		return GameObject.Find(Ui + list).GetComponentsInChildren<ServerButtonsMenu>().Select(b => b.title.text).ToArray();
	}

	[Fact]
	public void HostingCreatesTheNamedRoomAndASecondPlayerStartsTheBattle()
	{
		Host.Session session = Start("LobbyTroll2");
		Assert.Matches("^Guest[0-9]+$", PhotonNetwork.playerName);
		Host(session, "Alpha");
		Assert.Equal("Alpha", PhotonNetwork.room.name);
		Assert.True(PhotonNetwork.isMasterClient);
		Assert.Null(GameObject.Find(Ui + "LAN"));
		// The player command brings a second player into the room, and that alone moves the master
		// on to BattleMode.
		session.Run("player Bob");
		Assert.Equal("BattleMode", Application.loadedLevelName);
	}

	[Fact]
	public void InARoomTheMainMenusBattleButtonStartsTheOnlineBattle()
	{
		Host.Session session = Start("LobbyTroll2");
		Host(session, "Alpha");
		// Printed captures what the run writes, so an exception logged while the main menu starts
		// the online battle fails the test even when the level does load.
		string printed = TestHost.Printed(() => session.Run("click " + Ui + "Back", "click " + Ui + "MainMenuPanel/Play", "wait 1.1", "click " + Ui + "PlayGamePanel/PlayOnline", "click " + Ui + "PlayGamePanel/OnlinePanel/BattleMode", "frames 10"));
		Assert.Equal("BattleMode", Application.loadedLevelName);
		Assert.DoesNotContain("Exception", printed);
	}

	[Theory]
	[InlineData("Random name", "TinyKingdoms_1")]
	[InlineData("", "TinyKingdoms_1")]
	[InlineData("Alpha", "Error creating room. Write other name and try again")]
	public void ASecondRoomIsNamedFromTheLabelOrGeneratedAndATakenNameShowsTheFailure(string label, string expected)
	{
		Host.Session session = Start("LobbyTroll2");
		Host(session, "Alpha");
		Host(session, label);
		// Both the "Random name" label and an empty label yield the generated name TinyKingdoms_1.
		// Alpha is already taken, so it leaves the error text in the RoomName label and creates no
		// room. An expected value that starts with Error selects which of the two is read.
		Assert.Equal(expected, expected.StartsWith("Error") ? GameObject.Find(Ui + "RoomName/Label").GetComponent<UILabel>().text : PhotonNetwork.room.name);
	}

	[Fact]
	public void TheRoomListsShowEveryRoomAndAButtonJoinsItsRoom()
	{
		Host.Session session = Start("LobbyTroll2");
		Host(session, "Alpha");
		Host(session, "Beta");
		Host(session, "Gamma");
		// Loading the lobby again lets both lists show all three hosted rooms, in hosting order.
		session.Run("scene LobbyTroll2", "click " + Ui + "Refresh", "click " + Ui + "Refresh");
		Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Titles("ServerList"));
		Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Titles("RefreshedList"));
		// Both lists space their buttons 20 apart from the start point, and a second refresh starts again from it.
		foreach (string list in new[] { "ServerList", "RefreshedList" })
			Assert.Equal(new[] { 0f, 20f, 40f }, GameObject.Find(Ui + list).GetComponentsInChildren<ServerButtonsMenu>().Select(b => b.transform.position.x).ToArray());
		session.Run("click " + Ui + "ServerList/ServerButton(Clone)");
		Assert.Equal("Alpha", PhotonNetwork.room.name);
		Assert.False(PhotonNetwork.isMasterClient);
		Assert.Equal("BattleMode", Application.loadedLevelName);
	}

	[Fact]
	public void JoinRandomRoomJoinsTheOnlyRoom()
	{
		Host.Session session = Start("LobbyTroll2");
		Host(session, "Alpha");
		session.Run("scene LobbyTroll2", "click " + Ui + "JoinRandom");
		Assert.Equal("Alpha", PhotonNetwork.room.name);
		Assert.True(PhotonNetwork.isNonMasterClientInRoom);
	}

	[Fact]
	public void TheLobbyControllerHostsListsJoinsAndResets()
	{
		Host.Session session = Start("LobbyTroll2");
		// Uses the LobbyPrefab controller's own buttons, which are addressed without the Ui
		// prefix.
		session.Run("type " + Ui + "RoomName Alpha", "click LobbyPrefab/Button Start Server");
		Assert.Equal("Alpha", PhotonNetwork.room.name);
		session.Run("click LobbyPrefab/Button Refresh ServerList", "click LobbyPrefab/Button Test Host");
		// Refresh ServerList and Test Host each add a row for Alpha, with the second row lower
		// than the first. Reset then removes every row.
		Assert.Equal(new[] { "Alpha", "Alpha" }, GameObject.Find("LobbyPrefab/Hosts").GetComponentsInChildren<GametoJoinScript>().Select(b => b.theLabel.text).ToArray());
		float[] rows = GameObject.Find("LobbyPrefab/Hosts").GetComponentsInChildren<GametoJoinScript>().Select(b => b.transform.localPosition.y).ToArray();
		Assert.True(rows[1] < rows[0]);
		session.Run("click LobbyPrefab/Button Reset");
		Assert.Empty(GameObject.Find("LobbyPrefab/Hosts").GetComponentsInChildren<GametoJoinScript>());
		session.Run("click LobbyPrefab/Button Refresh ServerList", "click LobbyPrefab/Hosts/HostButton(Clone)");
		// Joining through a host button records the host name on ConnectionDataObject and loads
		// BattleMode as a non-master client.
		Assert.Equal("Alpha", GameObject.Find("ConnectionDataObject").GetComponent<ConnectionData>().hostName);
		Assert.Equal("BattleMode", Application.loadedLevelName);
		Assert.True(PhotonNetwork.isNonMasterClientInRoom);
	}

	[Fact]
	public void GameOverLeavesOnceAfterTheOtherSidesReady()
	{
		Host.Session session = Start("LobbyTroll2");
		Host(session, "Alpha");
		// For five frames in GameOver the room is kept and Back stays hidden. Only after the other
		// side's ready rpc does this peer leave the room, disconnect and show Back.
		session.Run("scene GameOver", "frames 5");
		Assert.NotNull(PhotonNetwork.room);
		Assert.Null(GameObject.Find(Ui + "Back"));
		session.Run("rpc GameOver ready", "frames 5");
		Assert.Null(PhotonNetwork.room);
		Assert.False(PhotonNetwork.connected);
		Assert.NotNull(GameObject.Find(Ui + "Back"));
		// Once: going online again is not undone by the next frames.
		PhotonNetwork.ConnectUsingSettings("v1.0");
		session.Run("frames 3");
		Assert.True(PhotonNetwork.connected);
	}
}

public class OnlineTrollNetworkTests : OnlineTest
{
	[Fact]
	public void PhotonOptionConnectsRegistersJoinsInstantiatesAndDestroys()
	{
		Host.Session session = OnlineLobbyTests.Start("StateSyncPhoton");
		Assert.Equal(1, TrollNetwork.netOption);
		Assert.True(PhotonNetwork.connected);
		Assert.Null(GameObject.Find("Troll NetworkView"));
		Assert.NotNull(GameObject.Find("Troll PhotonView"));
		TrollMasterServer.RegisterHost("dm");
		session.Run("frames 2");
		// RegisterHost creates a room whose name must equal this exact string, and PollHostList
		// returns null while this peer is inside it.
		Assert.Equal("dm075e23098w690", PhotonNetwork.room.name);
		Assert.Null(TrollMasterServer.PollHostList());
		GameObject cube = (GameObject)TrollNetwork.Instantiate(global::Host.Scenes.Prefab("Cube StateSync Photon 1"), Vector3.zero, Quaternion.identity, 0);
		session.Run("frames 1");
		PhotonViewID id = PhotonNetwork.AllocateViewID();
		// Sending a newly allocated view ID through the Troll PhotonView to all targets assigns
		// that same object to the scene cube, which Assert.Same checks by reference.
		TrollNetwork.RPC(GameObject.Find("Troll PhotonView").GetComponent<PhotonView>(), "sendSetObjectViewID_Photon", PhotonTargets.All, id);
		Assert.Same(id, GameObject.Find("Cube StateSync Photon 1").GetComponent<PhotonView>().viewID);
		TrollNetwork.Destroy(cube.GetComponent<PhotonView>());
		session.Run("frames 1");
		Assert.Null(GameObject.Find("Cube StateSync Photon 1(Clone)"));
		TrollMasterServer.UnregisterHost();
		// After UnregisterHost, Connect with the same room name joins it again, this time as a
		// non-master client.
		TrollNetwork.Connect("dm075e23098w690");
		session.Run("frames 2");
		Assert.True(PhotonNetwork.isNonMasterClientInRoom);
	}

	[Fact]
	public void TakingTheControlGivesTheCubeANewViewID()
	{
		Host.Session session = OnlineLobbyTests.Start("LobbyTroll2");
		OnlineLobbyTests.Host(session, "Alpha");
		session.Run("scene StateSyncPhoton");
		PhotonView cube = GameObject.Find("Cube StateSync Photon 1").GetComponent<PhotonView>();
		PhotonViewID before = cube.viewID;
		// The gui command presses the scene's Take the control button, which must give the cube a
		// view ID that is not null and is a different object from before.
		session.Run("gui Take the control");
		Assert.NotNull(cube.viewID);
		Assert.NotSame(before, cube.viewID);
	}
}

public class OnlineBattleTests : OnlineTest
{
	/// <summary>Host "Alpha" in the lobby; Bob joins and the battle opens on this peer as master.</summary>
	static Host.Session Battle()
	{
		Host.Session session = OnlineLobbyTests.Start("LobbyTroll2");
		OnlineLobbyTests.Host(session, "Alpha");
		session.Run("player Bob");
		return session;
	}

	[Fact]
	public void TheMasterPlacesItsTeamAndWaitsForTheOtherPlayer()
	{
		Host.Session session = Battle();
		BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();
		Assert.Equal("Alpha", PlayerPrefs.GetString("roomName"));
		Assert.True(bm.player);
		// Places two cards and the avatar on three boxes, then presses Done. The five frames let
		// the placement settle before the counts are read.
		session.Run("click Z - 2D UI/Anchor - Bottom/Cards/0", "tap Board/box0-4", "click Z - 2D UI/Anchor - Bottom/Cards/1", "tap Board/box1-5",
			"click UI Root/Camera/Anchor/Panel/Button - Avatar", "tap Board/box2-5", "click UI Root/Camera/Anchor/Panel/Button-Done", "frames 5");
		Assert.Equal(3, bm.numWB);
		// Each placed creature's teamColumn entry is the first number of the box it was tapped on,
		// in placement order. The battle menus stay absent until the other side answers.
		Assert.Equal(new[] { 0, 1, 2 }, bm.teamColumn.Take(3));
		Assert.Null(GameObject.Find("Z - Menus"));
		// The other player, having made this team, moves this side on to the battle menus.
		session.Run("rpc Board change_currentstate");
		Assert.NotNull(GameObject.Find("Z - Menus/Anchor - Top Right/Menu Tween/Characters/2"));
	}

	[Fact]
	public void ADroppedConnectionShowsThePopUpAndRejoinsTheKeptRoom()
	{
		Host.Session session = Battle();
		// The error pop-up appears on the next frame. Within five more frames the kept room is
		// joined again, the pop-up is gone and the GUI console reads LevelLoaded.
		PhotonNetwork.Disconnect();
		session.Frames(1);
		Assert.NotNull(GameObject.Find("UI Popups/ErrorPopUp"));
		session.Frames(5);
		Assert.Equal("Alpha", PhotonNetwork.room.name);
		Assert.Null(GameObject.Find("UI Popups/ErrorPopUp"));
		Assert.Equal("LevelLoaded", GameObject.Find("GUI Console").GetComponent<GUIText>().text);
	}

	[Fact]
	public void AtTheBattlesEndGameOversBackOpensTheMainMenu()
	{
		Host.Session session = Battle();
		// GameOver's Back only appears after the ready rpc and some frames, so that rpc must come
		// before the click.
		session.Run("scene GameOver", "rpc GameOver ready", "frames 5", "click " + OnlineLobbyTests.Ui + "Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TeamTwosHealthFromTheOtherPlayerLeavesThisSidesTeamOneCards()
	{
		Host.Session session = Battle();
		BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();
		PhotonView board = GameObject.Find("Board").GetComponent<PhotonView>();
		session.Run("click Z - 2D UI/Anchor - Bottom/Cards/0", "tap Board/box0-4", "click Z - 2D UI/Anchor - Bottom/Cards/1", "tap Board/box1-5",
			"click UI Root/Camera/Anchor/Panel/Button - Avatar", "tap Board/box2-5", "click UI Root/Camera/Anchor/Panel/Button-Done", "frames 5");
		// the other player's team of four, then its creation and its ready
		int[][] tiles = { new[] { 8, 4 }, new[] { 8, 5 }, new[] { 9, 5 }, new[] { 9, 6 } };
		// Each exchange_stats call carries the creature's index, nine float stats and the two
		// board coordinates from tiles.
		for (int i = 0; i < 4; i++)
			PhotonNetwork.RPCFromOther(board, "exchange_stats", i, 10f, 10f, 12f, 10f, 3f, 28f, 2f, 2f, 5f, tiles[i][0], tiles[i][1]);
		PhotonNetwork.RPCFromOther(board, "create_team2");
		session.Run("rpc Board change_currentstate", "rpc Board readyToBattle", "frames 5");
		Assert.Equal(4, bm.numEn);
		// team 2's fourth creature falls on the other side: this side, with three cards, takes it off the board too
		PhotonNetwork.RPCFromOther(board, "load_health_Team2", 3, 0f);
		// The fallen creature's enemyColumn entry becomes -2.
		Assert.Equal(-2, bm.enemyColumn[3]);
		UISprite card = bm.menuWB[0].transform.Find("UISprite").GetComponent<UISprite>();	// team 1's first card
		string sprite = card.spriteName;
		// Index 0 of team 2 now falls while team 1 has three cards. Team 1's first card must stay
		// clickable with the same sprite, so a team 2 index never touches team 1's cards.
		PhotonNetwork.RPCFromOther(board, "load_health_Team2", 0, 0f);
		Assert.Equal(-2, bm.enemyColumn[0]);
		Assert.True(bm.menuWB[0].collider.enabled);
		Assert.Equal(sprite, card.spriteName);
	}

	[Fact]
	public void TheOtherSideBuildsTeamOnesDarkVanguardFromItsModel()
	{
		Host.Session session = OnlineLobbyTests.Start("LobbyTroll2");
		OnlineLobbyTests.Host(session, "Alpha");
		// Joining from the server list makes this peer the non-master, so its board waits for the
		// master's terrain and team.
		session.Run("scene LobbyTroll2", "click " + OnlineLobbyTests.Ui + "Refresh", "click " + OnlineLobbyTests.Ui + "ServerList/ServerButton(Clone)", "frames 5");
		BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();
		Assert.False(bm.player);
		PhotonView board = GameObject.Find("Board").GetComponent<PhotonView>();
		// the master's board (grass, code 12), then its team: a dark vanguard (class 3, element 7)
		for (int i = 0; i < 10; i++)
			for (int j = 0; j < 10; j++)
				PhotonNetwork.RPCFromOther(board, "loadTerrain", i, j, 11);
		PhotonNetwork.RPCFromOther(board, "exchange_stats", 0, 12f, 15f, 10f, 12f, 2f, 34f, 3f, 7f, 5f, 1, 5);
		PhotonNetwork.RPCFromOther(board, "create_team1");
		// create_team1 builds the creature from the stats sent above, and it must carry a
		// DarkVanguard child under weebeasts[0].
		Assert.NotNull(bm.weebeasts[0].transform.Find("DarkVanguard"));
	}
}
