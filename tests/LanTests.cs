/*
 * Drives the LAN screens and the lobby through the test host's click, type and call commands, then
 * checks Unity's Network state, the loaded level and the printed output. Start and JoinedBattle
 * both reset networking before opening the main menu, because Network state carries over from
 * earlier tests. Start can stop at the LAN screen or go back to the lobby scene "Connection".
 * JoinedBattle goes further: it registers a host, joins it and loads the LAN battle. Output is
 * checked in two ways: through a StringWriter given to the session, or through TestHost.Printed,
 * which captures what its block logs.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LanTests
{
	const string Ui = "UI Root (2D)/Camera/Anchor/";
	const string Panel = Ui + "Panel/";

	/// <summary>No server nor connection, then the host on the main menu, whose LAN button opens ConnectionLAN, whose Back opens the lobby "Connection".</summary>
	static Host.Session Start(string scene, StringWriter output = null)
	{
		// Without this reset, a server or connection left by another test would change isServer,
		// isClient and peerType.
		Network.Reset();
		Host.Session session = TestHost.Start("MainMenu", output);
		session.Run("click " + Ui + "PlayGamePanel/OnlinePanel/LAN");
		// Only the name "Connection" clicks Back; any other name leaves the session on the LAN
		// screen.
		if (scene == "Connection") session.Run("click " + Panel + "Back");
		return session;
	}

	[Fact]
	public void StartServerUsesTheTypedPortAndShowsTheAddressAndTheWaitingPicture()
	{
		// The typed port replaces the field's default, which is why port 26000 is asserted.
		Start("ConnectionLAN").Run("type " + Panel + "ServerPort 26000", "click " + Panel + "StartServer");
		Assert.True(Network.isServer);
		Assert.Equal(26000, Network.player.port);
		Assert.Equal("127.0.0.1", GameObject.Find(Panel + "IPAddress").GetComponent<UILabel>().text);
		Assert.NotNull(GameObject.Find(Panel + "Waiting"));
		// Once the server starts, Back is no longer found in the scene.
		Assert.Null(GameObject.Find(Panel + "Back"));
	}

	[Fact]
	public void ConnectingToTheRunningServerLoadsTheLanBattle()
	{
		// Nothing is typed here, so Connect uses the screen's default address and port, which
		// reach the server just started.
		Start("ConnectionLAN").Run("click " + Panel + "StartServer", "click " + Panel + "Connect");
		Assert.True(Network.isClient);
		Assert.Equal("BattleModeLAN", Application.loadedLevelName);
	}

	[Fact]
	public void APortThatIsNotTheServersFailsAndStaysOnTheScreen()
	{
		// No server is started, so the connection fails and the scene does not change.
		Start("ConnectionLAN").Run("type " + Panel + "Address 127.0.0.1", "type " + Panel + "Port 25001", "click " + Panel + "Connect");
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		Assert.Equal("ConnectionLAN", Application.loadedLevelName);
	}

	[Fact]
	public void ConnectionFunctionsRegisterListConnectCountAndCleanUp()
	{
		string log = TestHost.Printed(() =>
		{
			Host.Session session = Start("Connection");
			// A "call" step invokes a static method by its type and method name; the host list it
			// produces is then polled directly from MasterServer.
			session.Run("call ConnectionFunctions_Troll.createServer", "call ConnectionFunctions_Troll.hostList");
			HostData[] hosts = MasterServer.PollHostList();
			// Joining the fields into one string makes a mismatch show every field at once.
			Assert.Equal("SERVERTROLL.TROLL.NET multip 127.0.0.1 23466", hosts[0].gameName + " " + hosts[0].gameType + " " + hosts[0].ip[0] + " " + hosts[0].port);
			// The arguments after the prefab path are a position, a rotation and a final number,
			// each written as a comma-separated list where needed.
			session.Run("call ConnectionFunctions_Troll.connect 127.0.0.1 23466", "call TrollNetwork.Instantiate Networking/CubeStateSync 0,0,0 0,0,0 0");
			Assert.NotNull(GameObject.Find("Cube StateSync 1(Clone)"));
			session.Run("call TrollNetwork.Disconnect");
			Assert.Null(GameObject.Find("Cube StateSync 1(Clone)"));
			// Nothing listens on port 1, so this step is the source of the expected
			// ConnectionFailed line.
			session.Run("call ConnectionFunctions_Troll.connect 127.0.0.1 1");
		});
		Assert.Contains("Player 1 connected from 127.0.0.1", log);
		Assert.Contains("Clean up after player 1", log);
		Assert.Contains("ConnectionFailed", log);
	}

	[Fact]
	public void TrollNetworkDrivesUnityNetworking()
	{
		StringWriter output = new StringWriter();
		string log = TestHost.Printed(() =>
		{
			Host.Session session = Start("Connection", output);
			session.Run("call TrollNetwork.InitializeServer 2 25000");
			Assert.Equal(NetworkPeerType.Server, TrollNetwork.peerType);
			Assert.True(TrollNetwork.isMasterClient);
			session.Run("call TrollMasterServer.RegisterHost multip LAN", "call TrollMasterServer.RequestHostList multip", "call TrollMasterServer.PollHostList",
				"call TrollNetwork.Connect 127.0.0.1 25000", "call TrollNetwork.AllocateViewID", "call TrollNetwork.Instantiate Networking/CubeStateSync 1,2,3 0,0,0 0",
				"call TrollNetwork.RPC SyncControl sendSetObjectViewID All SyncControl");
			Assert.True(Network.isClient);
			Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Cube StateSync 1(Clone)").transform.position);
			session.Run("call TrollNetwork.Destroy Cube StateSync 1(Clone)");
			Assert.Null(GameObject.Find("Cube StateSync 1(Clone)"));
			session.Run("call TrollNetwork.Disconnect");
			Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		});
		// The host list and the view ID go to the session's output writer, while the received RPC
		// appears in the captured log.
		Assert.Contains("result [LAN multip 127.0.0.1:25000 ]", output.ToString());
		Assert.Contains("viewID ViewID", output.ToString());
		Assert.Contains("recieve rpc networkViewId", log);
	}

	[Fact]
	public void TrollNetworkConnectReportsTheErrorOfNetworkConnect()
	{
		StringWriter output = new StringWriter();
		// The second Connect, made while already connected, must report Unity's
		// AlreadyConnectedToAnotherServer error.
		Start("Connection", output).Run("call TrollNetwork.InitializeServer 2 25000", "call TrollNetwork.Connect 127.0.0.1 25000", "call TrollNetwork.Connect 127.0.0.1 25000");
		Assert.Contains("result AlreadyConnectedToAnotherServer", output.ToString());
	}

	/// <summary>From the online lobby back to the main menu and on to the LAN lobby, which lists no host until its Start Server button registers one; its button joins it and opens the LAN battle.</summary>
	static Host.Session JoinedBattle()
	{
		Network.Reset();
		Host.Session session = TestHost.Start("MainMenu");
		session.Run("click " + Ui + "PlayGamePanel/OnlinePanel/Lobby", "click " + Ui + "Back", "click " + Ui + "PlayGamePanel/OnlinePanel/LAN", "click " + Panel + "Back",
			"click LobbyPrefab/Button Refresh ServerList");
		// Before Start Server registers a host, a refresh lists no host button.
		Assert.Null(GameObject.Find("LobbyPrefab/Hosts/HostButton(Clone)"));
		session.Run("click LobbyPrefab/Button Start Server", "click LobbyPrefab/Button Refresh ServerList", "click LobbyPrefab/Hosts/HostButton(Clone)");
		Assert.True(Network.isClient);
		Assert.Equal("BattleModeLAN", Application.loadedLevelName);
		return session;
	}

	[Fact]
	public void TheChosenHostIsKeptIntoTheBattle()
	{
		JoinedBattle();
		ConnectionData data = GameObject.Find("ConnectionDataObject").GetComponent<ConnectionData>();
		Assert.Equal("multip 127.0.0.1 23466 l33t game for all!", data.hostInfo + " " + data.ip[0] + " " + data.port + " " + data.comment);
	}

	[Theory]
	[InlineData(23466, NetworkPeerType.Client)]
	[InlineData(23467, NetworkPeerType.Disconnected)]
	public void AfterADisconnectionOnlyTheSavedHostIsJoinedAgain(int savedPort, NetworkPeerType expected)
	{
		Host.Session session = JoinedBattle();
		// Changing the saved port decides whether the reconnection finds the running host: 23466
		// matches it and 23467 does not.
		GameObject.Find("ConnectionDataObject").GetComponent<ConnectionData>().port = savedPort;
		// The extra frames give the reconnection time to run before the peer type is read.
		string log = TestHost.Printed(() => session.Run("call TrollNetwork.Disconnect", "frames 5"));
		Assert.Equal(expected, Network.peerType);
		// The success line is logged only when the client is joined again.
		Assert.Equal(expected == NetworkPeerType.Client, log.Contains("Enemy reconnection success"));
	}

	[Fact]
	public void TheLobbyButtonsShowTheirTexturesWithoutLabels()
	{
		Start("Connection");
		Assert.Equal("Lobby/Refresh", GameObject.Find("LobbyPrefab/Button Refresh ServerList").GetComponent<GUITexture>().texture.name);
		Assert.Equal("Lobby/Background", GameObject.Find("LobbyPrefab/Background").GetComponent<GUITexture>().texture.name);
		Assert.Null(GameObject.Find("LobbyPrefab/Button Start Server/Label"));
	}
}
