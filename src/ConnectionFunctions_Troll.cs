/*
 * Configures Unity's legacy master server and NAT facilitator from inspector fields in Start, then
 * offers calls to list hosts, host a game and connect directly. createServer starts a listening
 * server and registers it under gameName, and hostList requests hosts by that same gameName, which
 * is how hosts and joiners find each other. Start must run before either call so that both reach
 * the configured master server. Join and leave callbacks keep a running player count and clear a
 * departing player's RPCs and objects.
 */
using UnityEngine;

public class ConnectionFunctions_Troll : MonoBehaviour {
	
	public bool MS_dedicatedServer = false;
	
	int playerCount = 0;

	public string gameName = "multip";
	public string serverName = "SERVERTROLL.TROLL.NET";
    public string serverTagline = "l33t game for all!";
    public int serverPort = 23466;
	public int numberOfPlayers = 2;
	
	public string MS_ipAddress = "192.168.200.102";
	public int MS_port = 23466;	
	public string MS_natFacilitatorIP = "192.168.200.102";
	public int MS_natFacilitatorPort = 50005;
	
	public bool useNat = true;
	
	float lastHostListRequest = -1000;
	
	// Use this for initialization
	void Start () {
		MasterServer.ipAddress = MS_ipAddress;
		MasterServer.port = MS_port;
		Network.natFacilitatorIP = MS_natFacilitatorIP;
		Network.natFacilitatorPort = MS_natFacilitatorPort;
		MasterServer.dedicatedServer = MS_dedicatedServer;
	}
	
	public void hostList(){
		MasterServer.RequestHostList(gameName);
		// Records the request time in real seconds, which Time.timeScale does not affect.
		lastHostListRequest = Time.realtimeSinceStartup;
		MasterServer.PollHostList();
       
	}
	
	public void createServer(){
			// NAT punchthrough is requested only when the machine lacks a public address, and this
			// overwrites the inspector value of useNat.
			useNat = !Network.HavePublicAddress();
			Network.InitializeServer(numberOfPlayers, serverPort, useNat); //initializing the server
			MasterServer.RegisterHost(gameName, serverName, serverTagline); //finally start the  thing;
			print("Server Created");
	}
	
	public void connect(string ip, int port){
		Network.Connect(ip,port);
	}
	
	void OnPlayerConnected(NetworkPlayer player) {
		playerCount += 1;
       	Debug.Log("Player " + playerCount + " connected from " + player.ipAddress + ":" + player.port);

	}
	void OnPlayerDisconnected(NetworkPlayer player) {
		playerCount -=1;
       	Debug.Log("Clean up after player " + player);
       	// Removing the player's buffered RPCs keeps them from being replayed to players who join
       	// later.
       	Network.RemoveRPCs(player);
       	Network.DestroyPlayerObjects(player);

	}
	
	void OnFailedToConnectToMasterServer(NetworkConnectionError info){
		Debug.Log(info);
	}
	
	void OnFailedToConnect(NetworkConnectionError info){
        Debug.Log(info);
    }
	
}
