// Stand-in for Photon PUN's PhotonNetwork (classic API): an in-process Photon service with this program as its only peer.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Photon client for one peer. Calls change the state at once; the callbacks (OnConnectedToPhoton,
/// OnReceivedRoomList, OnCreatedRoom, OnJoinedRoom, OnPhotonCreateRoomFailed, OnLeftRoom,
/// OnDisconnectedFromPhoton) go to every MonoBehaviour on the next frame. The rooms that this process
/// creates stay listed for as long as it runs: when their creator leaves, its seat stays as the master,
/// so this peer can join such a room again as a client. A peer is in one room at a time; creating or
/// joining another room leaves the current one first. No other peer ever joins, so RPCs to others go
/// nowhere.
/// </summary>
public static class PhotonNetwork
{
	static ConnectionState state = ConnectionState.Disconnected;
	static bool offline;
	static Room current;
	static readonly List<Room> rooms = new List<Room>();
	static readonly PhotonPlayer local = new PhotonPlayer(true, -1, "");
	static int lastViewID;
	static int lastRoomNumber;
	static bool warnedOutsideRoom;
	static readonly List<KeyValuePair<GameObject, PhotonPlayer>> instantiated = new List<KeyValuePair<GameObject, PhotonPlayer>>();

	public static PhotonLogLevel logLevel { get; set; } = PhotonLogLevel.ErrorsOnly;
	public static int sendRate { get; set; } = 20;
	public static int sendRateOnSerialize { get; set; } = 10;
	public static bool autoCleanUpPlayerObjects { get; set; } = true;
	public static bool isMessageQueueRunning { get; set; } = true;

	public static bool connected { get { return offline || state == ConnectionState.Connected; } }
	public static ConnectionState connectionState { get { return offline ? ConnectionState.Connected : state; } }
	public static double time { get { return Time.realtimeSinceStartup; } }
	public static PhotonPlayer player { get { return local; } }
	public static Room room { get { return current; } }

	public static string playerName
	{
		get { return local.name; }
		set { local.name = value; }
	}

	public static PhotonPlayer masterClient
	{
		get
		{
			if (current != null) return current.master;
			return offline ? local : null;
		}
	}

	public static bool isMasterClient { get { return offline || current != null && current.master == local; } }
	public static bool isNonMasterClientInRoom { get { return !isMasterClient && current != null; } }

	public static PhotonPlayer[] playerList
	{
		get { return current == null ? new PhotonPlayer[0] : current.players.ToArray(); }
	}

	/// <summary>
	/// Offline, every room call makes a room of this peer alone and RPCs run here. Turning it on
	/// while connected closes the connection first, without callbacks.
	/// </summary>
	public static bool offlineMode
	{
		get { return offline; }
		set
		{
			if (value == offline) return;
			if (current != null) LeaveCurrent();
			state = ConnectionState.Disconnected;
			offline = value;
		}
	}

	static void Later(System.Action deliver)
	{
		EngineLoop.NextFrame(deliver);
	}

	/// <summary>Connects at once; next frame OnConnectedToPhoton, then OnReceivedRoomList from the lobby.</summary>
	public static void ConnectUsingSettings(string gameVersion)
	{
		if (offline)
		{
			Debug.Log("PhotonNetwork.ConnectUsingSettings: offlineMode is turned off to connect.");
			offlineMode = false;
		}
		if (state != ConnectionState.Disconnected)
		{
			Debug.Log("PhotonNetwork.ConnectUsingSettings: already " + state + ".");
			return;
		}
		state = ConnectionState.Connected;
		Later(delegate
		{
			if (state != ConnectionState.Connected) return;
			EngineLoop.SendToAll("OnConnectedToPhoton");
			if (state == ConnectionState.Connected && current == null) EngineLoop.SendToAll("OnReceivedRoomList");
		});
	}

	public static void Disconnect()
	{
		if (!offline && state == ConnectionState.Disconnected) return;
		if (current != null) LeaveCurrent();
		offline = false;
		state = ConnectionState.Disconnected;
		Later(delegate { EngineLoop.SendToAll("OnDisconnectedFromPhoton"); });
	}

	/// <summary>The visible rooms that this process made (the same objects as PhotonNetwork.room); none while not connected or offline.</summary>
	public static RoomInfo[] GetRoomList()
	{
		List<RoomInfo> list = new List<RoomInfo>();
		if (state == ConnectionState.Connected && !offline)
			foreach (Room r in rooms)
				if (r.visible) list.Add(r);
		return list.ToArray();
	}

	static Room Find(string roomName)
	{
		foreach (Room r in rooms)
			if (r.name == roomName) return r;
		return null;
	}

	static bool Ready(string call)
	{
		if (connected) return true;
		Debug.LogError("PhotonNetwork." + call + ": not connected to Photon.");
		return false;
	}

	public static void CreateRoom(string roomName)
	{
		CreateRoom(roomName, true, true, 0, null, null);
	}

	/// <summary>An empty name gets one made up; an existing name fails with OnPhotonCreateRoomFailed. The custom properties are taken and not kept, as nothing reads them.</summary>
	public static void CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers, Hashtable customRoomProperties, string[] propsToListInLobby)
	{
		if (!Ready("CreateRoom")) return;
		if (string.IsNullOrEmpty(roomName)) roomName = "Room " + (++lastRoomNumber);
		if (!offline && Find(roomName) != null)
		{
			Debug.Log("PhotonNetwork.CreateRoom: a room named '" + roomName + "' exists already.");
			Later(delegate { EngineLoop.SendToAll("OnPhotonCreateRoomFailed"); });
			return;
		}
		Room r = new Room(roomName, isVisible, isOpen, maxPlayers);
		r.offline = offline;
		if (!offline) rooms.Add(r);
		Enter(r, true, true);
	}

	public static void JoinRoom(RoomInfo listedRoom)
	{
		if (listedRoom == null)
		{
			Debug.LogError("PhotonNetwork.JoinRoom: no room given.");
			return;
		}
		JoinRoom(listedRoom.name);
	}

	/// <summary>Joins a listed open room with a free place, as a client of its master; otherwise fails with a log line.</summary>
	public static void JoinRoom(string roomName)
	{
		if (!Ready("JoinRoom")) return;
		if (offline)
		{
			Enter(OfflineRoom(roomName), true, false);
			return;
		}
		Room r = Find(roomName);
		if (r == null || !CanJoin(r))
		{
			Debug.Log("PhotonNetwork.JoinRoom: there is no open room named '" + roomName + "' with a free place.");
			return;
		}
		Enter(r, false, false);
	}

	public static void JoinRandomRoom()
	{
		if (!Ready("JoinRandomRoom")) return;
		if (offline)
		{
			Enter(OfflineRoom(null), true, false);
			return;
		}
		List<Room> free = new List<Room>();
		foreach (Room r in rooms)
			if (r.visible && CanJoin(r)) free.Add(r);
		if (free.Count == 0)
		{
			Debug.Log("PhotonNetwork.JoinRandomRoom: there is no open room with a free place.");
			return;
		}
		Enter(free[UnityEngine.Random.Range(0, free.Count)], false, false);
	}

	static Room OfflineRoom(string roomName)
	{
		Room r = new Room(string.IsNullOrEmpty(roomName) ? "offline room" : roomName, true, true, 0);
		r.offline = true;
		return r;
	}

	/// <summary>Open and not full, not counting this peer if it is in it as a client.</summary>
	static bool CanJoin(Room r)
	{
		if (!r.open) return false;
		int taken = r.players.Count;
		if (r == current && r.master != local) taken--;
		return r.maxPlayers <= 0 || taken < r.maxPlayers;
	}

	static void Enter(Room r, bool asMaster, bool created)
	{
		if (current != null)
		{
			LeaveCurrent();
			Later(delegate { EngineLoop.SendToAll("OnLeftRoom"); });
		}
		local.SetID(r.NextActor());
		r.players.Add(local);
		if (asMaster) r.master = local;
		current = r;
		Later(delegate
		{
			if (current != r) return;
			if (created) EngineLoop.SendToAll("OnCreatedRoom");
			EngineLoop.SendToAll("OnJoinedRoom");
		});
	}

	/// <summary>The creator's seat stays in its room as the master, played by nobody.</summary>
	static void LeaveCurrent()
	{
		Room r = current;
		current = null;
		int index = r.players.IndexOf(local);
		if (index >= 0)
		{
			if (r.master == local)
			{
				PhotonPlayer seat = new PhotonPlayer(false, local.ID, local.name);
				r.players[index] = seat;
				r.master = seat;
			}
			else r.players.RemoveAt(index);
		}
		local.SetID(-1);
	}

	/// <summary>Next frame OnLeftRoom, then OnReceivedRoomList when back in the lobby.</summary>
	public static void LeaveRoom()
	{
		if (current == null)
		{
			Debug.Log("PhotonNetwork.LeaveRoom: not in a room.");
			return;
		}
		LeaveCurrent();
		Later(delegate
		{
			EngineLoop.SendToAll("OnLeftRoom");
			if (state == ConnectionState.Connected && !offline && current == null) EngineLoop.SendToAll("OnReceivedRoomList");
		});
	}

	/// <summary>Only the master may kick; no other player is ever in a room this peer leads, so nobody leaves.</summary>
	public static void CloseConnection(PhotonPlayer kickPlayer)
	{
		if (!isMasterClient) Debug.LogError("PhotonNetwork.CloseConnection: only the master client can kick a player.");
	}

	public static int GetPing()
	{
		return 0;
	}

	public static PhotonViewID AllocateViewID()
	{
		return new PhotonViewID(++lastViewID, local);
	}

	/// <summary>Instantiates Resources.Load(prefabName) like Object.Instantiate, gives its PhotonViews new ids and sends it OnPhotonInstantiate.</summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		if (current == null && !offline)
		{
			Debug.LogError("PhotonNetwork.Instantiate " + prefabName + ": not in a room.");
			return null;
		}
		GameObject prefab = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
		if (prefab == null)
		{
			Debug.LogError("PhotonNetwork.Instantiate: there is no prefab '" + prefabName + "' in Resources.");
			return null;
		}
		if (prefab.GetComponentsInChildren<PhotonView>(true).Length == 0)
		{
			Debug.LogError("PhotonNetwork.Instantiate: the prefab '" + prefabName + "' has no PhotonView.");
			return null;
		}
		GameObject go = (GameObject)Object.Instantiate(prefab, position, rotation);
		foreach (PhotonView view in go.GetComponentsInChildren<PhotonView>(true))
			view.viewID = AllocateViewID();
		instantiated.Add(new KeyValuePair<GameObject, PhotonPlayer>(go, local));
		go.SendMessage("OnPhotonInstantiate", new PhotonMessageInfo(local), SendMessageOptions.DontRequireReceiver);
		return go;
	}

	/// <summary>Destroys the view's GameObject, if it belongs to this peer or this peer is master.</summary>
	public static void Destroy(PhotonView view)
	{
		if (view == null)
		{
			Debug.LogError("PhotonNetwork.Destroy: no PhotonView given.");
			return;
		}
		PhotonPlayer owner = view.viewID == null ? null : view.viewID.owner;
		if (owner != local && !isMasterClient)
		{
			Debug.LogError("PhotonNetwork.Destroy: " + view.gameObject.name + " belongs to another player and this peer is not master.");
			return;
		}
		Forget(view.gameObject);
		Object.Destroy(view.gameObject);
	}

	static void Forget(GameObject go)
	{
		instantiated.RemoveAll(made => ReferenceEquals(made.Key, go));
	}

	/// <summary>Destroys what that player made with PhotonNetwork.Instantiate.</summary>
	public static void DestroyPlayerObjects(PhotonPlayer targetPlayer)
	{
		foreach (KeyValuePair<GameObject, PhotonPlayer> made in instantiated.ToArray())
			if (made.Value == targetPlayer)
			{
				instantiated.Remove(made);
				if (made.Key != null) Object.Destroy(made.Key);
			}
	}

	public static void RemoveAllInstantiatedObjects()
	{
		foreach (KeyValuePair<GameObject, PhotonPlayer> made in instantiated.ToArray())
			if (made.Key != null) Object.Destroy(made.Key);
		instantiated.Clear();
	}

	public static void RemoveAllInstantiatedObjects(PhotonPlayer targetPlayer)
	{
		DestroyPlayerObjects(targetPlayer);
	}

	// No player ever joins later, so no RPC is kept in a buffer and there is nothing to remove.
	public static void RemoveRPCs() {}
	public static void RemoveRPCs(PhotonView view) {}
	public static void RemoveRPCs(PhotonPlayer targetPlayer) {}
	public static void RemoveRPCsInGroup(int group) {}

	// Levels and groups only split traffic between peers; with one peer nothing changes.
	public static void SetLevelPrefix(int prefix) {}
	public static void SetSendingEnabled(int group, bool enabled) {}
	public static void SetReceivingEnabled(int group, bool enabled) {}

	/// <summary>Runs the [RPC] method here for All and AllBuffered, and for MasterClient while this peer is master; Others and OthersBuffered go nowhere.</summary>
	public static void RPC(PhotonView view, string methodName, PhotonTargets target, params object[] parameters)
	{
		if (!CanSend(view, methodName)) return;
		if (target == PhotonTargets.All || target == PhotonTargets.AllBuffered || target == PhotonTargets.MasterClient && isMasterClient)
			LocalRPC.Run(view, methodName, parameters);
	}

	/// <summary>Runs the [RPC] method here only when the target is this peer.</summary>
	public static void RPC(PhotonView view, string methodName, PhotonPlayer targetPlayer, params object[] parameters)
	{
		if (!CanSend(view, methodName)) return;
		if (targetPlayer == local) LocalRPC.Run(view, methodName, parameters);
	}

	/// <summary>Not PUN's, for the host: another player takes a place in this peer's room (next frame OnPhotonPlayerConnected with that player); it sends nothing by itself.</summary>
	public static PhotonPlayer OtherPlayerJoins(string name)
	{
		if (current == null)
		{
			Debug.Log("PhotonNetwork.OtherPlayerJoins: this peer is in no room.");
			return null;
		}
		PhotonPlayer other = new PhotonPlayer(false, current.NextActor(), name);
		current.players.Add(other);
		Later(delegate { EngineLoop.SendToAll("OnPhotonPlayerConnected", other); });
		return other;
	}

	/// <summary>Not PUN's, for the host: an RPC that the other player in the room sends to this peer.</summary>
	public static void RPCFromOther(PhotonView view, string methodName, params object[] parameters)
	{
		if (CanSend(view, methodName)) LocalRPC.Run(view, methodName, parameters);
	}

	/// <summary>Not PUN's, for a test that starts afresh: no connection, no rooms, no name, no views.</summary>
	public static void Reset()
	{
		if (current != null) LeaveCurrent();
		rooms.Clear();
		instantiated.Clear();
		state = ConnectionState.Disconnected;
		offline = false;
		local.name = "";
		lastViewID = 0;
		lastRoomNumber = 0;
	}

	/// <summary>RPCs need a room (or offline mode); outside one they are dropped, with one warning per run.</summary>
	static bool CanSend(PhotonView view, string methodName)
	{
		if (view == null)
		{
			Debug.LogError("PhotonNetwork.RPC " + methodName + ": no PhotonView given.");
			return false;
		}
		if (current != null || offline) return true;
		if (!warnedOutsideRoom)
		{
			warnedOutsideRoom = true;
			Debug.Log("PhotonNetwork.RPC " + methodName + ": not in a room, so RPCs are dropped.");
		}
		return false;
	}
}
