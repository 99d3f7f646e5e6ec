/*
 * Keeps a game session alive by rejoining the remembered server after a drop, under whichever
 * backend TrollNetwork.netOption selects: Unity's built-in networking or Photon. Disconnect
 * callbacks raise reconnectPending, and Update then retries each frame until a connection exists.
 * Under Default it looks up the master server host list and connects to the host matching the
 * stored ConnectionData; under Photon it reconnects and OnReceivedRoomList joins the room named by
 * conData.hostName. Once a connect or room join raises updateEnviromentState, the next connected
 * Update pushes the environment state through EnviromentState_Controller.sendRPC exactly once.
 */
using UnityEngine;

public class Reconnection : MonoBehaviour {

	/// <summary>
	/// Found in Start; its ip, port, hostInfo, comment and hostName identify the session to rejoin.
	/// </summary>
	private ConnectionData conData;
	public GameObject enviromentDefaultGameObject;
	public GameObject enviromentPhotonGameObject;
	private GameObject enviromentGO;
	/// <summary>
	/// Raised by disconnect callbacks or after 10 seconds disconnected; cleared once connected or
	/// once a Default connect is issued.
	/// </summary>
	private bool reconnectPending;
	private HostData[] data;
	/// <summary>
	/// Starts at Time.time in Start, so even the first Default retry waits 10 seconds.
	/// </summary>
	private float lastConnectionTry;
	/// <summary>
	/// One-shot flag: set on connect or room join, cleared right after the environment RPC is sent.
	/// </summary>
	private bool updateEnviromentState;

	void Start(){
		print (string.Empty + TrollNetwork.netOption);
		// If netOption matches neither option, enviromentGO stays null and the environment push is
		// skipped.
		if (TrollNetwork.netOption == (int)TrollNetwork.option.Default) {
			enviromentGO = enviromentDefaultGameObject;
		}else if (TrollNetwork.netOption == (int)TrollNetwork.option.Photon) {
			enviromentGO = enviromentPhotonGameObject;
		}
		lastConnectionTry = Time.time;
		if(GameObject.Find ("ConnectionDataObject") ){
			conData = GameObject.Find ("ConnectionDataObject").GetComponent<ConnectionData>();
		}
	}

	void Update(){
		if (TrollNetwork.netOption == (int)TrollNetwork.option.Default) {
			if( Network.peerType == NetworkPeerType.Disconnected ){
				// Example: lastConnectionTry = 5 gives no retry until Time.time passes 15.
				if( Time.time > lastConnectionTry + 10.0f && !reconnectPending){
					reconnectPending = true;
				}
			}else if( Network.peerType == NetworkPeerType.Client || Network.peerType == NetworkPeerType.Server){
				if(updateEnviromentState){
					if( enviromentGO != null ){	
						EnviromentState_Controller enviromentState = enviromentGO.GetComponent  <EnviromentState_Controller>();
						enviromentState.sendRPC();
					}
					updateEnviromentState = false;
				}
			}
			if(reconnectPending){
				if( Network.peerType == NetworkPeerType.Disconnected ){
					TrollMasterServer.RequestHostList( conData.hostInfo );
					data = TrollMasterServer.PollHostList();
					foreach( HostData host in data){
						// Only the first IP entry, port, game type and comment must all match; the
						// first matching host is connected and the loop stops.
						if( Network.peerType == NetworkPeerType.Disconnected && host.ip[0] == conData.ip[0] && host.port == conData.port && host.gameType == conData.hostInfo && host.comment == conData.comment){
							Network.Connect(host);
							// Restarting the timer makes the next automatic retry wait another 10
							// seconds from this attempt.
							lastConnectionTry = Time.time;
							reconnectPending = false;
							break;
						}
					}
				}else if( Network.peerType == NetworkPeerType.Client || Network.peerType == NetworkPeerType.Server){
					// Already connected some other way, so the pending request is dropped.
					reconnectPending = false;
				}
			}
		}else if (TrollNetwork.netOption == (int)TrollNetwork.option.Photon) {
			if (PhotonNetwork.connectionState == ConnectionState.Connected &&  updateEnviromentState)
			{
				if( enviromentGO != null ){	
					EnviromentState_Controller enviromentState = enviromentGO.GetComponent  <EnviromentState_Controller>();
					enviromentState.sendRPC();
				}
				updateEnviromentState = false;
			}
			if(reconnectPending){
				if (PhotonNetwork.connectionState == ConnectionState.Connected)
				{
					reconnectPending = false;
				}else if (PhotonNetwork.connectionState == ConnectionState.Disconnected){
					// Called every frame while Disconnected; during the Connecting state only a
					// log line is printed.
					PhotonNetwork.ConnectUsingSettings("v1.0");
				}else{
					print ("Connecting: "+conData.hostName +" - "+PhotonNetwork.connectionState);
				}
			}
		}
	}

	void OnPlayerConnected(NetworkPlayer player){
		Debug.Log("Enemy reconnection success " + player.ipAddress);
	}

	void OnConnectedToServer(){
		Debug.Log("Connected to server");
		// Arms the one-time environment push done in Update, as OnJoinedRoom does under Photon.
		updateEnviromentState = true;
	}
	
	void OnPlayerDisconnected(NetworkPlayer player) {
		Debug.Log("OnPlayerDisconnected " + player);
		reconnectPending = true;
	}
	
	void OnFailedToConnect(NetworkConnectionError error) {
		Debug.Log("Could not connect to server: " + error);
	}
	
	void OnFailedToConnectToMasterServer(NetworkConnectionError info) {
		Debug.Log("Could not connect to master server: " + info);
	}
	
	void OnDisconnectedFromServer(NetworkDisconnection info) {
		Debug.Log("Disconnected. IsServer: "+Network.isServer);
		if (Network.isServer){
			Debug.Log("Local server connection disconnected");
		}else{
			if (info == NetworkDisconnection.LostConnection){
				Debug.Log("Lost connection to the server");
			}else{
				Debug.Log("Successfully diconnected from the server");
			}
		}
		// Any disconnect, whether lost or deliberate and on server or client, arms a reconnect.
		reconnectPending = true;
	}

	// Photon functions ----

	//Called when the local client leaves a room
	public void OnLeftRoom() {
		Debug.Log("OnLeftRoom (local)");
	}
	
	//Called on all clients when a new master client is set
	public void OnMasterClientSwitched(PhotonPlayer player) {
		Debug.Log("OnMasterClientSwitched: " + player);
	}
	
	//Called when the client lost the connection to the server
	public void OnDisconnectedFromPhoton() {
		Debug.Log("OnDisconnectedFromPhoton");
		// try recconect
		reconnectPending = true;
	}
	
	//Called on all clients when a remote player left the room
	public void OnPhotonPlayerDisconnected(PhotonPlayer player) {
		Debug.Log("OnPlayerDisconneced: " + player);
	}
	
	//Called inside Lobby when the room list arrives; joins the remembered room
	public void OnReceivedRoomList() {
		Debug.Log("OnReceivedRoomList");
		// An empty hostName means no room to rejoin, so nothing is joined.
		if (conData.hostName != string.Empty) {
			print ("trying to join the room");
			PhotonNetwork.JoinRoom(conData.hostName);
		}
	}
	
	//Called inside Lobby. Contains updates (names, playerCounts)
	public void OnReceivedRoomListUpdate() {
		Debug.Log("OnReceivedRoomListUpdate");
	}
	
	//Called when connected to the server
	public void OnConnectedToPhoton() {
		Debug.Log("OnConnectedToPhoton");
	}
	
	//Called when the connection to the server could not be established
	public void OnFailedToConnectToPhoton() {
		Debug.Log("OnFailedToConnectToPhoton");
	}

	public void OnPhotonInstantiate(PhotonMessageInfo info) {
		Debug.Log("OnPhotonInstantiate " + info.sender);
	}

	public void OnJoinedRoom(){
		Debug.Log("LevelLoaded");
		updateEnviromentState = true;
	}
	
	public void OnPhotonPlayerConnected(PhotonPlayer player){
		// The local player's own arrival also raises this callback, so it is filtered out by ID.
		if( player.ID != PhotonNetwork.player.ID ){
			Debug.Log("Enemy reconnection success");
		}
	}

}
