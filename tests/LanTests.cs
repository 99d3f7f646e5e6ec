using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LanTests
{
	const string Ui = "UI Root (2D)/Camera/Anchor/";
	const string Panel = Ui + "Panel/";

	/// <summary>No server nor connection, then the host on the main menu, whose LAN button opens ConnectionLAN, whose Back opens the lobby "Connection"; what the game logs goes to LOG.</summary>
	static Host.Session Start(string scene, StringWriter log, StringWriter output = null)
	{
		Network.Reset();
		Console.SetOut(log);
		Host.Session session = TestHost.Start("MainMenu", output);
		session.Run("click " + Ui + "PlayGamePanel/OnlinePanel/LAN");
		if (scene == "Connection") session.Run("click " + Panel + "Back");
		return session;
	}

	static T Logged<T>(Func<StringWriter, T> run)
	{
		TextWriter old = Console.Out;
		try { return run(new StringWriter()); } finally { Console.SetOut(old); }
	}

	[Fact]
	public void StartServerUsesTheTypedPortAndShowsTheAddressAndTheWaitingPicture()
	{
		Logged(log =>
		{
			Host.Session session = Start("ConnectionLAN", log);
			session.Run("type " + Panel + "ServerPort 26000", "click " + Panel + "StartServer");
			Assert.True(Network.isServer);
			Assert.Equal(26000, Network.player.port);
			Assert.Equal("127.0.0.1", GameObject.Find(Panel + "IPAddress").GetComponent<UILabel>().text);
			Assert.NotNull(GameObject.Find(Panel + "Waiting"));
			Assert.Null(GameObject.Find(Panel + "Back"));
			return 0;
		});
	}

	[Fact]
	public void ConnectingToTheRunningServerLoadsTheLanBattle()
	{
		Logged(log =>
		{
			Start("ConnectionLAN", log).Run("click " + Panel + "StartServer", "click " + Panel + "Connect");
			Assert.True(Network.isClient);
			Assert.Equal("BattleModeLAN", Application.loadedLevelName);
			return 0;
		});
	}

	[Theory]
	[InlineData("127.0.0.1", "25001")]
	[InlineData("otherhost", "25000")]
	public void AnAddressOrPortThatIsNotTheServerFailsAndStaysOnTheScreen(string address, string port)
	{
		Logged(log =>
		{
			Start("ConnectionLAN", log).Run("type " + Panel + "Address " + address, "type " + Panel + "Port " + port, "click " + Panel + "Connect");
			Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
			Assert.Equal("ConnectionLAN", Application.loadedLevelName);
			return 0;
		});
	}

	[Fact]
	public void ConnectionFunctionsRegisterListConnectCountAndCleanUp()
	{
		string log = Logged(l =>
		{
			Host.Session session = Start("Connection", l);
			session.Run("call ConnectionFunctions_Troll.createServer", "call ConnectionFunctions_Troll.hostList");
			HostData[] hosts = MasterServer.PollHostList();
			Assert.Equal("SERVERTROLL.TROLL.NET multip 127.0.0.1 23466", hosts[0].gameName + " " + hosts[0].gameType + " " + hosts[0].ip[0] + " " + hosts[0].port);
			session.Run("call ConnectionFunctions_Troll.connect 127.0.0.1 23466", "call TrollNetwork.Instantiate Networking/CubeStateSync 0,0,0 0,0,0 0");
			Assert.NotNull(GameObject.Find("Cube StateSync 1(Clone)"));
			session.Run("call TrollNetwork.Disconnect");
			Assert.Null(GameObject.Find("Cube StateSync 1(Clone)"));
			session.Run("call ConnectionFunctions_Troll.connect 127.0.0.1 1");
			return l.ToString();
		});
		Assert.Contains("Player 1 connected from 127.0.0.1", log);
		Assert.Contains("Clean up after player 1", log);
		Assert.Contains("ConnectionFailed", log);
	}

	[Fact]
	public void TrollNetworkDrivesUnityNetworking()
	{
		StringWriter output = new StringWriter();
		string log = Logged(l =>
		{
			Host.Session session = Start("Connection", l, output);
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
			return l.ToString();
		});
		Assert.Contains("result [LAN multip 127.0.0.1:25000 ]", output.ToString());
		Assert.Contains("viewID ViewID", output.ToString());
		Assert.Contains("recieve rpc networkViewId", log);
	}

	[Fact]
	public void TrollNetworkConnectReportsTheErrorOfNetworkConnect()
	{
		StringWriter output = new StringWriter();
		Logged(l =>
		{
			Start("Connection", l, output).Run("call TrollNetwork.InitializeServer 2 25000", "call TrollNetwork.Connect 127.0.0.1 25000", "call TrollNetwork.Connect 127.0.0.1 25000");
			return 0;
		});
		Assert.Contains("result AlreadyConnectedToAnotherServer", output.ToString());
	}

	/// <summary>From the online lobby back to the main menu and on to the LAN lobby, which lists no host until ConnectionFunctions_Troll registers one; its button joins it and opens the LAN battle.</summary>
	static Host.Session JoinedBattle(StringWriter log)
	{
		Network.Reset();
		Console.SetOut(log);
		Host.Session session = TestHost.Start("MainMenu");
		session.Run("click " + Ui + "PlayGamePanel/OnlinePanel/Lobby", "click " + Ui + "Back", "click " + Ui + "PlayGamePanel/OnlinePanel/LAN", "click " + Panel + "Back",
			"click LobbyPrefab/Button Refresh ServerList");
		Assert.Null(GameObject.Find("LobbyPrefab/Hosts/HostButton(Clone)"));
		session.Run("call ConnectionFunctions_Troll.createServer", "click LobbyPrefab/Button Refresh ServerList", "click LobbyPrefab/Hosts/HostButton(Clone)");
		Assert.True(Network.isClient);
		Assert.Equal("BattleModeLAN", Application.loadedLevelName);
		return session;
	}

	[Fact]
	public void TheChosenHostIsKeptIntoTheBattle()
	{
		Logged(log =>
		{
			JoinedBattle(log);
			ConnectionData data = GameObject.Find("ConnectionDataObject").GetComponent<ConnectionData>();
			Assert.Equal("multip 127.0.0.1 23466 l33t game for all!", data.hostInfo + " " + data.ip[0] + " " + data.port + " " + data.comment);
			return 0;
		});
	}

	[Theory]
	[InlineData(23466, NetworkPeerType.Client)]
	[InlineData(23467, NetworkPeerType.Disconnected)]
	public void AfterADisconnectionOnlyTheSavedHostIsJoinedAgain(int savedPort, NetworkPeerType expected)
	{
		string log = Logged(l =>
		{
			Host.Session session = JoinedBattle(l);
			GameObject.Find("ConnectionDataObject").GetComponent<ConnectionData>().port = savedPort;
			session.Run("call TrollNetwork.Disconnect", "frames 5");
			Assert.Equal(expected, Network.peerType);
			return l.ToString();
		});
		Assert.Equal(expected == NetworkPeerType.Client, log.Contains("Enemy reconnection success"));
	}

	[Fact]
	public void TheLobbyButtonsShowTheirTexturesWithoutLabels()
	{
		Logged(log =>
		{
			Start("Connection", log);
			Assert.Equal("Lobby/Refresh", GameObject.Find("LobbyPrefab/Button Refresh ServerList").GetComponent<GUITexture>().texture.name);
			Assert.Equal("Lobby/Background", GameObject.Find("LobbyPrefab/Background").GetComponent<GUITexture>().texture.name);
			Assert.Null(GameObject.Find("LobbyPrefab/Button Start Server/Label"));
			return 0;
		});
	}
}
