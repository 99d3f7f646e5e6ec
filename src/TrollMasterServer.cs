using UnityEngine;
using System.Collections;

/// <summary>
/// Static front for session listing and hosting; every call branches on TrollNetwork.netOption, so
/// that must be set (by TrollNetwork.init) before any call here.
/// </summary>
public static class TrollMasterServer 
{


	//varaibles



	public static string ipAddress;
	/// <summary>
	/// ipAddress, port, dedicatedServer and updateRate are only copied into Unity's MasterServer by
	/// configMasterServerSpecifications, and only when netOption is Default.
	/// </summary>
	public static int port;
	public static bool dedicatedServer;
	public static int updateRate;


	//Photon
	public static RoomInfo[] roomList;



	//#############################################################################################################
	// Initialization Functions

	/// <summary>
	/// To work in UnityNetworking with Photon or uLink you need to setup the variables
	/// </summary>
	public static void changeVariables(string ip, int p, bool de, int upR = 0)
	{
		
			// Only the Default backend stores the arguments; under Photon or uLink the call still
			// reaches configMasterServerSpecifications but changes nothing.
			switch(TrollNetwork.netOption)
			{
				case (int)TrollNetwork.option.Default:
				ipAddress = ip;
				port = p;
				dedicatedServer = de;
					updateRate = upR;
				break;
				
				case (int)TrollNetwork.option.Photon:
				break;
				
				case (int)TrollNetwork.option.uLink:
				break;
			}


		// Runs after the switch so the stored values reach MasterServer in the same call that sets
		// them.
		configMasterServerSpecifications();
	}

	/// <summary>
	/// To work in UnityNetworking with Photon or uLink you need to setup the variables
	/// </summary>
	public static void configMasterServerSpecifications()
	{
		switch(TrollNetwork.netOption)
		{
			case (int)TrollNetwork.option.Default:
			MasterServer.ipAddress = ipAddress;
			MasterServer.port = port;
				MasterServer.updateRate = updateRate;
				MasterServer.dedicatedServer = dedicatedServer;

			break;
			
			case (int)TrollNetwork.option.Photon:

			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}

	}
	//#############################################################################################################
	//#############################################################################################################




	//#############################################################################################################
	// Matchmaking


	/// <summary>
	/// if gameTypeName is not empty it will only show the games which game type is the same as gameTypeName
	/// 
	/// The results can be read afterwards with TrollMasterServer.PollHostList() (Unity networking)
	/// or from TrollMasterServer.roomList (Photon)
	/// 
	/// </summary>
	public static void RequestHostList(string gameTypeName = "")
	{
		// Under Photon the room list is copied into roomList right away, while under Default the
		// results arrive later and must be read with PollHostList.
		switch(TrollNetwork.netOption)
		{
			case (int)TrollNetwork.option.Default:
				MasterServer.RequestHostList(gameTypeName);
			break;
			
			case (int)TrollNetwork.option.Photon:
				roomList = PhotonNetwork.GetRoomList();
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}

	/// <summary>
	/// Poll hostlist every frame.Notes: Make sure you called RequestHostList() first or this function will return a null list
	/// Returns a lit of all servers that have registered with the masterserver that match the criteria set in RequestHostList()
	/// 
	/// to access one server from the list, just do this:
	/// 
	/// HostData[] data = TrollMasterServer.PollHostList();
	/// 
	/// 	data[0].gameName
	///  	data[0].gameType
	///  	data[0].comment
	///  	data[0].ip
	///  	data[0].port
	///  	data[0].connections
	/// (...)
	/// 
	/// </summary>
	public static HostData[] PollHostList()
	{
		// Photon and uLink return null, so callers must check for null before reading entries; any
		// netOption value outside the enum falls to the Unity master server.
		switch(TrollNetwork.netOption)
		{
			case (int)TrollNetwork.option.Default:
				return MasterServer.PollHostList();
			
			case (int)TrollNetwork.option.Photon:
				return null;
			
			case (int)TrollNetwork.option.uLink:
				return null;
			
			default:
				return MasterServer.PollHostList();
		}
	}

	/// <summary>
	/// gameTypeName: the name to be used for the game type
	/// gameName: the display name for the game instance (if not assigned on Photon, a room name is generated)
	/// comment: An optional parameter to add extra information to the server
	/// </summary>
	public static void RegisterHost(string gameTypeName = "", string gameName = "", string comment = "")
	{
		switch(TrollNetwork.netOption)
		{
			case (int)TrollNetwork.option.Default:
				// Nothing is registered if either the type or the name is empty; the comment is
				// optional and picks the overload.
				if(gameTypeName != string.Empty && gameName != string.Empty)
				{
					if(comment != string.Empty)
						MasterServer.RegisterHost(gameTypeName, gameName, comment);
					else
						MasterServer.RegisterHost(gameTypeName, gameName);
				}
			break;
			
			case (int)TrollNetwork.option.Photon:
// A player with no name gets "Guest" plus a number from 1 to 9998, since Random.Range with ints
// leaves out the upper bound.
if(string.IsNullOrEmpty(PhotonNetwork.playerName)) {
    PhotonNetwork.playerName = "Guest"+Random.Range(1,9999);
}
			// With no name given, the room name is built from the type, a fixed text and the
			// current room count, so with type "dm" and 3 listed rooms the count 3 ends the name;
			// two hosts with the same count can end up with the same name.
			if(gameName == string.Empty)
				PhotonNetwork.CreateRoom(string.Empty + gameTypeName + "075e23098w69" + PhotonNetwork.GetRoomList().Length);
			else
				PhotonNetwork.CreateRoom(gameName);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}


	}

	/// <summary>
	/// usVisible = Should the room be listed in the lobby?
	/// isOpen = Should other clients be able to join the room?
	/// maxPlayers = Maximum of players that fit into room. 0 for no limit.
	/// customRoomProperties = Add optional room properties.You should add the game type to the key "gameTypeName".
	/// If no game type is added, the host is not registered on the Unity master server.
	/// roomPropertiesinLobby = Properties visible in the lobby. You should note that we can store only up to 5 additional properties.
	/// customRoomProperties are not passed along, unless you specify them here.
	/// 
	/// </summary>
	public static void RegisterHost(string gameName, bool usVisible, bool isOpen, int maxplayers, Hashtable customRoomPorperties, string[] roomPropertiesinLobby)
	{
		switch(TrollNetwork.netOption)
		{
			case (int)TrollNetwork.option.Default:
			string typeName = string.Empty;

			// The game type is read from the "gameTypeName" key; with no such key the Unity master
			// server registration is skipped. customRoomPorperties must not be null here.
			if(customRoomPorperties.Count != 0)
			{
				foreach (DictionaryEntry entry in customRoomPorperties)
				{
					if("gameTypeName".Equals(entry.Key))
					{
						typeName = entry.Value.ToString();
						break;
					}
				}
			}

			// Both a type and a name are needed, as in the shorter overload.
			if(typeName != string.Empty && gameName != string.Empty)
				MasterServer.RegisterHost(typeName,gameName);
				
			break;
			
			case (int)TrollNetwork.option.Photon:

if(string.IsNullOrEmpty(PhotonNetwork.playerName)) {
    PhotonNetwork.playerName = "Guest"+Random.Range(1,9999);
}

			// All room options pass straight to Photon; the Unity branch uses only the game type
			// and the name.
			PhotonNetwork.CreateRoom(gameName, usVisible, isOpen, maxplayers, customRoomPorperties, roomPropertiesinLobby);
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}


	/// <summary>
	/// Unregister from the master server. This is not required if you disconnect from the server.
	/// </summary>
	public static void UnregisterHost()
	{
		switch(TrollNetwork.netOption)
		{
			case (int)TrollNetwork.option.Default:
				MasterServer.UnregisterHost();
				break;
			
			case (int)TrollNetwork.option.Photon:
				// Under Photon, unregistering leaves the room rather than only removing it from a
				// list.
				PhotonNetwork.LeaveRoom();
				break;
			
			case (int)TrollNetwork.option.uLink:
				break;
		}
	}

	/// <summary>
	/// Clears the host list that was received during last MasterServer.PollHostList(), or RequestHostList() call.
	/// </summary>
	public static void ClearHostList()
	{
		switch(TrollNetwork.netOption)
		{
			case (int)TrollNetwork.option.Default:
				MasterServer.ClearHostList();
			break;
			
			case (int)TrollNetwork.option.Photon:
				roomList = new RoomInfo[0];
			break;
			
			case (int)TrollNetwork.option.uLink:
			break;
		}
	}
	//#############################################################################################################
	//#############################################################################################################


}
