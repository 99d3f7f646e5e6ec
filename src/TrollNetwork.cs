using UnityEngine;
using System.Collections;

/// <summary>
/// Static front over Unity networking and Photon; each method switches on netOption and does
/// nothing for backends it does not cover.
/// </summary>
public static class TrollNetwork 
{

	/// <summary>
	/// manage the network architecture
	/// 
	/// void RegisterHost(string gameTypeName = "", string gameName = "", string comment = "");
	/// void RegisterHost(string gameName, bool usVisible, bool isOpen, int maxplayers, Hashtable customRoomPorperties, string[] roomPropertiesinLobby);
	/// void UnregisterHost();
	/// void ClearHostList();
	/// HostData[] PollHostList();
	/// 		
	/// 
	/// (previous functions work on photon+uLink+normal Unity networking)
	/// 
	/// void Initialize();
	/// NetworkConnectionError InitializeServer( int connections, int listenPort, bool useNat = false, string password = "", bool segurity = false );
	/// Connect to server considering on the network option active the connections can be made from a normal unity network IP, Photon connection name or uLink...
	/// NetworkConnectionError Connect( string connectTo, int remotePort = -1, string password = "" );
	/// void Disconnect( int timeout = 200 );
	/// void CloseConnection( UnityEngine.NetworkPlayer target, bool sendDisconnectionNotification );
	/// void CloseConnection( PhotonPlayer kickPlayer );
	/// AllocateViewID(PhotonViewID viewID)
	/// AllocateViewID(NetworkViewID viewID)
	/// Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int groupNumber);
	/// void Destroy(NetworkViewID viewID);
	/// void Destroy(PhotonView view);
	/// void DestroyPlayerObjects(NetworkPlayer playerID);
	/// void DestroyPlayerObjects(PhotonPlayer playerID);
	/// void RemoveRPCsInGroup (int groupNumber);
	/// SetLevelPrefix(int prefix)
	/// int GetLastPing(NetworkPlayer player);
	/// int GetAveragePing(NetworkPlayer player);
	/// void SetSendingEnabled(NetworkPlayer player, int groupNumber, bool enabled);
	/// void SetSendingEnabled(int groupNumber, bool enabled)
	/// void SetReceivingEnabled(NetworkPlayer player, int groupNumber, bool enabled);
	/// void SetReceivingEnabled(int groupNumber, bool enabled);
	///  ConnectionTesterStatus TestConnectionNAT();
	///  bool HavePublicAddress();
	///  RPC (PhotonView view, string methodName, PhotonTargets targ, params object[] parameters);
	/// RPC (PhotonView view, string methodName, PhotonPlayer targetPlayer, params object[] parameters);
	///  RPC(NetworkView view, string methodName, RPCMode m, params object[] parameters);
	///  RPC(NetworkView view, string methodName, NetworkPlayer player, params object[] parameters);
	///  AllocateViewID();
	///  SetLevelPrefix(int prefix);
	/// 
	/// </summary>


	//VARIABLAVAS

	public enum option {Default, Photon, uLink,None};
	/// <summary>
	/// option2 to option4 keep the numbers of option (Default 0, Photon 1, uLink 2, None 3), so
	/// casts between them line up.
	/// </summary>
	public enum option2 {Default, None = 3};
	public enum option3 {Default, Photon, None = 3};
	public enum option4 {Default, uLink = 2, None = 3};
	/// <summary>
	/// Stays Default (0) until init reads the bundled setting.
	/// </summary>
	public static int netOption = (int)option.Default;


//###############################################################

	
	public static string incomingPassword = Network.incomingPassword;
	/// <summary>
	/// These fields are snapshots taken when the class loads; they go stale until changeVariables
	/// runs again.
	/// </summary>
	public static NetworkLogLevel logLevel = Network.logLevel;
	public static NetworkPlayer[] connections = Network.connections;
	public static NetworkPlayer player = Network.player;

	//Unity3D
	public static bool isClient = Network.isClient; 
	public static bool isMasterClient = Network.isServer;
		

	public static NetworkPeerType peerType = Network.peerType;
	public static float sendRate = Network.sendRate;
	public static bool isMessageQueueRunning = Network.isMessageQueueRunning;
	public static double time = Network.time;
	public static int minimumAllocatableViewIDs = Network.minimumAllocatableViewIDs;

	//Normal unity networking

	public static string natFacilitatorIP = Network.natFacilitatorIP;
	public static int natFacilitatorPort = Network.natFacilitatorPort;
	public static string connectionTesterIP = Network.connectionTesterIP;
	public static int connectionTesterPort = Network.connectionTesterPort;
	public static int maxConnections = Network.maxConnections;
	public static string proxyIP = Network.proxyIP;
	public static int proxyPort = Network.proxyPort;
	public static bool useProxy = Network.useProxy;
	public static string proxyPassword = Network.proxyPassword;

//photon

	public static PhotonPlayer[] photon_connections;

//uLink

	
	public static class Photon
	{
		/// <summary>
		/// Photon mirror, filled only by changeVariables while netOption is Photon; until then
		/// every field keeps its default except logLevel.
		/// </summary>
		public static PhotonLogLevel logLevel = PhotonLogLevel.Full;
		public static string playerName;
		public static bool offlineMode;
		public static int sendRate;
		public static int sendRateOnSerialize;
		public static bool autoCleanUpPlayerObjects;
		public static bool connected;
		public static ConnectionState connectionState;
		public static Room room;
		public static PhotonPlayer player;
		public static PhotonPlayer masterClient;
		public static float time;
		public static bool isMasterClient;
	}
	





//######################################################################################################
//Initiliazation

//############################################

	public static void init()
	{

		// The "Networking/networksystem" resource must exist and its text must parse as an int, or
		// o is null or int.Parse throws and netOption stays as it was.
		Object o = Resources.Load("Networking/networksystem",typeof(Object));
		netOption = int.Parse(o.ToString());
		Debug.Log("CONSTRUCTOR. netOption " + netOption);

		if(netOption == (int)TrollNetwork.option.Photon)
		{
			if(!PhotonNetwork.connected)
			{
				// Connect to the photon master-server. We use the settings saved in PhotonServerSettings (a .asset file in this project)
				PhotonNetwork.ConnectUsingSettings("v1.0");
				// The snapshot is taken straight after the connect call starts, so values such as
				// connected and room may not yet show the connection.
				changeVariables();
			}
		}
	}

//#######################################

	public static void changeNetworkOption(int i)
	{
		netOption = i;

		// The choice is saved to PlayerPrefs, but init reads the bundled resource, not this key.
		PlayerPrefs.SetInt("netOption",i);
		Debug.Log("change to " + i);
	}

	//###############################

	public static void changeVariables()
	{
		// Refreshes the snapshot fields from the active backend; call it after any state change,
		// since the fields do not follow the backend by themselves.
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				incomingPassword = Network.incomingPassword;
				logLevel = Network.logLevel;
				connections = Network.connections;
				player = Network.player;
				
				//Unity3D
				isClient = Network.isClient;
				isMasterClient = Network.isServer;
				
				
				peerType = Network.peerType;
				sendRate = Network.sendRate;
				isMessageQueueRunning = Network.isMessageQueueRunning;
				time = Network.time;
				minimumAllocatableViewIDs = Network.minimumAllocatableViewIDs;
				
				//Normal unity networking
				
				natFacilitatorIP = Network.natFacilitatorIP;
				natFacilitatorPort = Network.natFacilitatorPort;
				connectionTesterIP = Network.connectionTesterIP;
				connectionTesterPort = Network.connectionTesterPort;
				maxConnections = Network.maxConnections;
				proxyIP = Network.proxyIP;
				proxyPort = Network.proxyPort;
				useProxy = Network.useProxy;
				proxyPassword = Network.proxyPassword;
			break;
			
			case (int)TrollNetwork.option.Photon:
				// isClient is taken as the opposite of isMasterClient, so it is true even while
				// not connected.
				isClient = !PhotonNetwork.isMasterClient;
				isMasterClient = PhotonNetwork.isMasterClient;
				
				photon_connections = PhotonNetwork.playerList;	
				
				TrollNetwork.Photon.logLevel =  PhotonNetwork.logLevel;
				TrollNetwork.Photon.playerName =  PhotonNetwork.playerName;
				TrollNetwork.Photon.offlineMode =  PhotonNetwork.offlineMode;
				TrollNetwork.Photon.sendRate = PhotonNetwork.sendRate;
				TrollNetwork.Photon.sendRateOnSerialize =  PhotonNetwork.sendRateOnSerialize;
				TrollNetwork.Photon.autoCleanUpPlayerObjects = PhotonNetwork.autoCleanUpPlayerObjects;
				TrollNetwork.Photon.connected = PhotonNetwork.connected;
				TrollNetwork.Photon.connectionState = PhotonNetwork.connectionState;
				TrollNetwork.Photon.room = PhotonNetwork.room;
				TrollNetwork.Photon.player = PhotonNetwork.player;
				TrollNetwork.Photon.masterClient = PhotonNetwork.masterClient;
				TrollNetwork.Photon.time =  (float)PhotonNetwork.time;
				TrollNetwork.Photon.isMasterClient =  PhotonNetwork.isMasterClient;
			
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}

	}


	//#########################################################################
	//####################################################################



	

//#####################################################################
// Normal Unity Networking functions
//

	//initialize the server
	public static NetworkConnectionError InitializeServer( int connections, int listenPort, bool useNat = false, string password = "", bool segurity = false )
	{
		// For Photon and uLink the returned value is the default NetworkConnectionError, since
		// only the Default branch assigns it.
		NetworkConnectionError errorMessage = new NetworkConnectionError();

		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Network.incomingPassword = password;

				if(segurity)
					Network.InitializeSecurity();

				// NAT is used only when asked for and the machine has no public address.
				if(useNat)
					useNat = !Network.HavePublicAddress();
				
				Debug.Log("NAT Test finished. Procceed using NAT: " + useNat);
				         
				errorMessage = Network.InitializeServer(connections,listenPort,useNat);
				
				changeVariables();
			break;
			
			case (int)TrollNetwork.option.Photon:
				// Photon needs no server start; the call only connects to Photon if not yet
				// connected.
				Debug.Log("Not needed to Initialize Server on Photon Networking");
				
				if(!PhotonNetwork.connected)
				{
					// Connect to the photon master-server. We use the settings saved in PhotonServerSettings (a .asset file in this project)
					PhotonNetwork.ConnectUsingSettings("v1.0");
				}
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}

		return errorMessage;
	}



	//connecting as a client
	public static NetworkConnectionError Connect(string connectTo, int remotePort = -1, string password = "")
	{

		// Under Photon and uLink the returned value is the default, since only the Default branch
		// assigns it.
		NetworkConnectionError errorMessage = new NetworkConnectionError();
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
					// -1 means no port was given; then no connection is tried and only a log line
					// is written.
					if(remotePort != -1)
						errorMessage = Network.Connect(connectTo, remotePort, password);
				else
				{
					Debug.Log("Error. Connect Function. Port not specified");
				}
			break;
			
			case (int)TrollNetwork.option.Photon:
// Under Photon, connectTo is taken as a room name, and remotePort and password go unused.
PhotonNetwork.JoinRoom(connectTo);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
		
		// The refresh happens right after starting the connection, so it may still show the state
		// before connecting.
		changeVariables();
		return errorMessage;
	}
	

	//disconnect from other clients and server
	public static void Disconnect(int timeout = 200)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Network.Disconnect(timeout);
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//close connection to a specific client
	public static void CloseConnection(NetworkPlayer target, bool sendDisconnectionNotification = false)
	{

		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Debug.Log("Disconnecting: " + target.ipAddress + ":" + target.port);
				Network.CloseConnection(target,sendDisconnectionNotification);
			break;
			
			case (int)TrollNetwork.option.Photon:

			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//close connection to a specific client. in Photon this is called kick
	public static void CloseConnection(PhotonPlayer kickPlayer)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:

			break;
			
			case (int)TrollNetwork.option.Photon:
				PhotonNetwork.CloseConnection(kickPlayer);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}



	//to avoid conflicts in object constructions
	public static void AllocateViewID(ref NetworkViewID viewID)
	{
		// viewID is left unchanged unless a Unity ID is allocated; any netOption outside the enum
		// is treated as Default.
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				viewID = Network.AllocateViewID();
			break;
			
			case (int)TrollNetwork.option.Photon:
				Debug.Log("ERROR. Calling AllocateViewID(NetworkView) when using Photon. Sure you don't want to use AllocateViewID(PhotonNetwork) ?");
			break;
			
			case (int)TrollNetwork.option.uLink:
				Debug.Log("ERROR. Calling AllocateViewID(NetworkView) when using Photon. Sure you don't want to use AllocateViewID(uLink) ?");
			break;
			
			default:
				viewID = Network.AllocateViewID();
			break;
		}
	}


	//to avoid conflicts in object constructions
	public static void AllocateViewID(ref PhotonViewID viewID)
	{
		// Any netOption outside the enum falls back to Photon allocation.
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Debug.Log("ERROR. Calling AllocateViewID(PhotonNetwork) when using Photon. Sure you don't want to use AllocateViewID(NetworkView) ?");
			break;
			
			case (int)TrollNetwork.option.Photon:
				viewID = PhotonNetwork.AllocateViewID();
			break;
			
			case (int)TrollNetwork.option.uLink:
				Debug.Log("ERROR. Calling AllocateViewID(PhotonNetwork) when using Photon. Sure you don't want to use AllocateViewID(uLink) ?");
			break;
			
			default:
				viewID = PhotonNetwork.AllocateViewID();
			break;
		}
	}

	//create copies of the prefab
	public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int groupNumber)
	{	

		// o starts as a plain placeholder; under uLink that placeholder is returned, never a
		// spawned object.
		Object o = new Object();
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				o = Network.Instantiate(prefab,position,rotation,groupNumber);
			break;
			
			case (int)TrollNetwork.option.Photon:
				// Photon spawns by name, so the prefab must sit in a Resources folder; the name is
				// the only thing taken from prefab.
				o = PhotonNetwork.Instantiate(prefab.name,position,rotation,groupNumber);

			// On failure a placeholder is returned instead of null, so callers cannot find the
			// failure with a null check.
			if(o == null)
			{
				Debug.Log("The prefab has to be on the Resources folder to PhotonNetwork Instantiate");
				return new Object();
			}
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
		
		return o;
	}


	//Destroys the game object associated with viewID on all machines
	//only works with Unity3d networking
	public static void Destroy(NetworkViewID viewID)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Network.Destroy(viewID);
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//destroys the network view
	//only works with photon. In uLink and Unity3D networking you can't call network.destroy to a specific object
	public static void Destroy(PhotonView view)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
			break;
			
			case (int)TrollNetwork.option.Photon:
				PhotonNetwork.Destroy(view);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}


	//Destroys all the objects that are created by a specific player
	//only works with normal unity networking or uLink
	public static void DestroyPlayerObjects(NetworkPlayer playerID)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Network.DestroyPlayerObjects(playerID);
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}


	//Destroys all the objects that are created by a specific player
	//only works with photon
	public static void DestroyPlayerObjects(PhotonPlayer playerID)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
			break;
			
			case (int)TrollNetwork.option.Photon:
			PhotonNetwork.DestroyPlayerObjects(playerID);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}


	//Removes from the RPC execution queue 
	public static void RemoveRPCsInGroup (int groupNumber)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Network.RemoveRPCsInGroup(groupNumber);
			break;
			
			case (int)TrollNetwork.option.Photon:
				PhotonNetwork.RemoveRPCsInGroup(groupNumber);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//SetLevelPrefix. Almost same as RemoveRPCsInGroup
	//How Photon Networking Docs say:
	//If you want to isolate paths for RPCs and remote instantiation, you can use a SetLevelPrefix call. This will split the messages.
	public static void SetLevelPrefix(int prefix)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Network.SetLevelPrefix(prefix);
			break;
			
			case (int)TrollNetwork.option.Photon:
				PhotonNetwork.SetLevelPrefix(prefix);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//Returns the last ping to a particular player.
	//If there was no reply received from the player -1 is returned.
	//If the player doesn't exist -1 is returned.
	public static int GetLastPing(NetworkPlayer player)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				return Network.GetLastPing(player);
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
			
			default:
				return Network.GetLastPing(player);
		}
		// -69 marks "no ping for this backend", set apart from the -1 Unity returns for no reply
		// or unknown player.
		return -69;
	}




	//Returns the average ping to a particular player.
	//If there was no reply received from the player -1 is returned.
	//If the player doesn't exist -1 is returned.	
	public static int GetAveragePing(NetworkPlayer player)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				return Network.GetAveragePing(player);
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
			
			default:
				return Network.GetAveragePing(player);
		}
		return -69;
	}


	//Enables or disables sending of buffered RPCs and Instantiates for a particular group to the server.
	//A common use would be to pause position updates of certain team members at the enemy base (they stay in the same positions as captured by the enemy) until you come back.
	//This allows server side visibility culling.
	//By default sending to all groups is enabled for all joined groups and disabled for non joined groups.
	//You can set GROUP_MIN1..31 and GROUP_MAX to false to save send buffers space if you do not use all groups.
	//Also consider disabling GROUP_ALL to reduce the size of User Instantiate() buffer list.
	//In short:
	//Groups in Unity3D networking = Rooms in Photon networking
	public static void SetSendingEnabled(NetworkPlayer player, int groupNumber, bool enabled)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Network.SetSendingEnabled(player,groupNumber,enabled);
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//Enables or disables sending of buffered RPCs and Instantiates for a particular group to the server.
	//A common use would be to pause position updates of certain team members at the enemy base (they stay in the same positions as captured by the enemy) until you come back.
	//This allows server side visibility culling.
	//By default sending to all groups is enabled for all joined groups and disabled for non joined groups.
	//You can set GROUP_MIN1..31 and GROUP_MAX to false to save send buffers space if you do not use all groups.
	//Also consider disabling GROUP_ALL to reduce the size of User Instantiate() buffer list.
	//In short:
	//Groups in Unity3D networking = Rooms in Photon networking
	public static void SetSendingEnabled(int groupNumber, bool enabled)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Network.SetSendingEnabled(groupNumber,enabled);
			break;
			
			case (int)TrollNetwork.option.Photon:
				PhotonNetwork.SetSendingEnabled(groupNumber,enabled);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//Enables or disables receiving of buffered RPCs and Instantiates for a particular group from the server.
	//The client does not automatically unsubscribe from previous groups when subscribing to new ones to allow staying in the same group while hopping.
	//To achieve desired behavior occasionally expliciltly unsisubscribe from the previous group.
	//By default ({GROUP_ALL} and {GROUP_1}...{GROUP_31} are enabled.
	//In short:
	//Groups in Unity3D networking = Rooms in Photon networking
	public static void SetReceivingEnabled(NetworkPlayer player, int groupNumber, bool enabled)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Network.SetReceivingEnabled(player,groupNumber,enabled);
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//Enables or disables receiving of buffered RPCs and Instantiates for a particular group from the server.
	//The client does not automatically unsubscribe from previous groups when subscribing to new ones to allow staying in the same group while hopping.
	//To achieve desired behavior occasionally expliciltly unsisubscribe from the previous group.
	//By default ({GROUP_ALL} and {GROUP_1}...{GROUP_31} are enabled.
	//In short:
	//Groups in Unity3D networking = Rooms in Photon networking	
	public static void SetReceivingEnabled(int groupNumber, bool enabled)
	{
		switch(netOption)
		{
			// The Default branch does nothing, though Unity has only the player-specific form; use
			// the overload that takes a NetworkPlayer.
			case (int)TrollNetwork.option.Default:
				
			break;
			
			case (int)TrollNetwork.option.Photon:
				PhotonNetwork.SetReceivingEnabled(groupNumber,enabled);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

//test your network configuration.
//This can take a while.
//It gets an external IP address, asks the facilitator to test connection, tests your NAT capabilities.
	public static ConnectionTesterStatus TestConnection(bool forceTest = false)
	{	
		// Without the Default backend the result stays Undetermined.
		ConnectionTesterStatus status = ConnectionTesterStatus.Undetermined;
		
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				status = Network.TestConnection(forceTest);
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
		return status;
	}


	//test your network configuration with respect to NAT.
	//This can take a while.
	//It gets tests your NAT capabilities.
	public static ConnectionTesterStatus TestConnectionNAT(bool forceTest = false)
	{		
		ConnectionTesterStatus status = ConnectionTesterStatus.Undetermined;

		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				status = Network.TestConnectionNAT(forceTest);
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
		
		
		return status;
	}


	//test if you have public ip address
	public static bool HavePublicAddress()
	{
		// Any backend but Default always reports no public address.
		bool hasPublicAddress = false;
		
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				hasPublicAddress = Network.HavePublicAddress();
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
		return hasPublicAddress;
	}

	//(RPC) Remote Procedure Call are function calls that result in executing remotly instead of locally

	//call a RPC in specific PhotonView of the object (The View ID may come from that view, but theoretically it may also be from a(nother) scene object ...)
	public static void RPC (PhotonView view, string methodName, PhotonTargets targ, params object[] parameters)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
			break;
			
			case (int)TrollNetwork.option.Photon:
				PhotonNetwork.RPC(view, methodName, targ, parameters);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//call a RPC in specific PhotonView of the object (The Player ID may come from that view, but theoretically it may also be from a(nother) scene object ...)
	public static void RPC (PhotonView view, string methodName, PhotonPlayer targetPlayer, params object[] parameters)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
			break;
			
			case (int)TrollNetwork.option.Photon:
				PhotonNetwork.RPC(view, methodName, targetPlayer, parameters);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//call a RPC in specific NetworkView of the object (The Player ID may come from that view, but theoretically it may also be from a(nother) scene object ...)
	public static void RPC(NetworkView view, string methodName, RPCMode m, params object[] parameters)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				view.RPC(methodName, m, parameters);
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//call a RPC in specific NetworkView of the object (The Player ID may come from that view, but theoretically it may also be from a(nother) scene object ...)
	public static void RPC(NetworkView view, string methodName, NetworkPlayer player, params object[] parameters)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				view.RPC(methodName, player, parameters);
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}


	//remove the buffered RPCs and instantiates of a specific photon view (just one PhotonView at a time or all PhotonNetwork)
	public static void RemoveRPCs (PhotonView view = null)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
			break;
			
			case (int)TrollNetwork.option.Photon:
				// A null view clears buffered RPCs for all views, not for none.
				if(view != null)
					PhotonNetwork.RemoveRPCs(view);
				else
					PhotonNetwork.RemoveRPCs();
			break;
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//remove the buffered RPCs and instantiates of a specific photonplayer
	public static void RemoveRPCs (PhotonPlayer player)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
			break;
			
			case (int)TrollNetwork.option.Photon:
				PhotonNetwork.RemoveRPCs(player);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//Clear All RPC in Queue for a given player OR ALL PLAYERS
	public static void RemoveRPCs (NetworkPlayer player, int groupp = -69)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				// -69 means no group was given, so RPCs for the player are removed from every
				// group.
				if(groupp != -69)
					Network.RemoveRPCs(player,groupp);
				else
					Network.RemoveRPCs(player);
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//Clear all RPCs associated with a networkview ID
	public static void RemoveRPCs(NetworkViewID viewID)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				Network.RemoveRPCs(viewID);
			break;
			
			case (int)TrollNetwork.option.Photon:
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}



	public static int GetPing()
	{
		// Returns -69 for every backend but Photon.
		int ping = -69;
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
			break;
			
			case (int)TrollNetwork.option.Photon:
				ping = PhotonNetwork.GetPing();
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
		return ping;
	}


	//remove all GameObjects + their buffered RPCs and instantiates of a specific photonplayer (optional)
	public static void RemoveAllInstantiatedObjects(PhotonPlayer player = null)
	{
		switch(netOption)
		{
			case (int)TrollNetwork.option.Default:
				
			break;
			
			case (int)TrollNetwork.option.Photon:
				if(player != null)
					PhotonNetwork.RemoveAllInstantiatedObjects(player);
				else
					PhotonNetwork.RemoveAllInstantiatedObjects();
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	//#####################################################################
	
}
