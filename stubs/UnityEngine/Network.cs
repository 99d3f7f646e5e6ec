// Stand-in for Unity 4's legacy networking (UnityEngine: Network, NetworkView, MasterServer, HostData, [RPC]): one peer in this process, no sockets.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Marks a method that an RPC may call; PUN's RPCs use it too.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute {}

	public enum RPCMode { Server, Others, OthersBuffered, All, AllBuffered }

	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }

	public enum NetworkLogLevel { Off, Informational, Full }

	public enum NetworkDisconnection { LostConnection, Disconnected }

	/// <summary>NoError is the default value, as the callers' "new NetworkConnectionError()" expects.</summary>
	public enum NetworkConnectionError
	{
		NoError = 0,
		IncorrectParameters,
		EmptyConnectTarget,
		CreateSocketOrThreadFailure,
		AlreadyConnectedToAnotherServer,
		ConnectionFailed,
		InvalidPassword,
		TooManyConnectedPlayers
	}

	public enum ConnectionTesterStatus { Undetermined, PrivateIPNoNATPunchthrough }

	/// <summary>A peer: "0" is the server, "1" this process as a client of its own server, "-1" not connected.</summary>
	public struct NetworkPlayer
	{
		int index;
		string address;
		int listenPort;

		internal NetworkPlayer(int index, string address, int port)
		{
			this.index = index;
			this.address = address;
			this.listenPort = port;
		}

		public string ipAddress { get { return address ?? Network.LocalAddress; } }
		public int port { get { return listenPort; } }

		public override string ToString()
		{
			return index.ToString();
		}

		public static bool operator ==(NetworkPlayer a, NetworkPlayer b)
		{
			return a.index == b.index;
		}

		public static bool operator !=(NetworkPlayer a, NetworkPlayer b)
		{
			return a.index != b.index;
		}

		public override bool Equals(object o)
		{
			return o is NetworkPlayer && this == (NetworkPlayer)o;
		}

		public override int GetHashCode()
		{
			return index;
		}
	}

	/// <summary>The id of a NetworkView; the default value is unassigned (0).</summary>
	public struct NetworkViewID
	{
		internal int id;
		internal NetworkPlayer owner;

		internal NetworkViewID(int id, NetworkPlayer owner)
		{
			this.id = id;
			this.owner = owner;
		}

		public override string ToString()
		{
			return id == 0 ? "ViewID 0 (unassigned)" : "ViewID " + id + " (owner " + owner + ")";
		}
	}

	public class NetworkView : Behaviour
	{
		NetworkViewID id;

		public NetworkViewID viewID
		{
			get { return id; }
			set
			{
				id = value;
				Network.Register(this);
			}
		}

		/// <summary>Runs on this peer for All and AllBuffered, and for Server while this peer is the server; other peers do not exist, so Others goes nowhere.</summary>
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if (!Network.Started(name)) return;
			if (mode == RPCMode.All || mode == RPCMode.AllBuffered || mode == RPCMode.Server && Network.isServer)
				LocalRPC.Run(this, name, args);
		}

		/// <summary>Runs only when the target is this peer.</summary>
		public void RPC(string name, NetworkPlayer target, params object[] args)
		{
			if (!Network.Started(name)) return;
			if (target == Network.player) LocalRPC.Run(this, name, args);
		}
	}

	/// <summary>
	/// Unity's legacy network layer for one process: InitializeServer starts a server here; Connect
	/// reaches only that server (127.0.0.1 or localhost, its port), which turns this peer into its
	/// client while the server goes on; every other address fails. Nothing is sent over a network.
	/// </summary>
	public static class Network
	{
		internal const string LocalAddress = "127.0.0.1";

		class Server
		{
			public int port;
			public int limit;
			public string password;
		}

		static NetworkPeerType state = NetworkPeerType.Disconnected;
		/// <summary>The server this process started; it stays while this peer is its client.</summary>
		static Server hosted;
		static NetworkPlayer local = new NetworkPlayer(-1, LocalAddress, 0);
		static int attempt;
		static int lastViewID;
		static int connectionLimit;
		static Dictionary<int, NetworkView> views = new Dictionary<int, NetworkView>();
		static List<KeyValuePair<GameObject, NetworkPlayer>> instantiated = new List<KeyValuePair<GameObject, NetworkPlayer>>();

		public static string incomingPassword { get; set; } = "";
		public static NetworkLogLevel logLevel { get; set; } = NetworkLogLevel.Off;
		public static float sendRate { get; set; } = 15f;
		public static bool isMessageQueueRunning { get; set; } = true;
		public static int minimumAllocatableViewIDs { get; set; } = 100;
		public static string natFacilitatorIP { get; set; } = LocalAddress;
		public static int natFacilitatorPort { get; set; } = 50005;
		public static string connectionTesterIP { get; set; } = LocalAddress;
		public static int connectionTesterPort { get; set; }
		public static string proxyIP { get; set; } = "";
		public static int proxyPort { get; set; }
		public static bool useProxy { get; set; }
		public static string proxyPassword { get; set; } = "";

		public static NetworkPeerType peerType { get { return state; } }
		public static bool isServer { get { return state == NetworkPeerType.Server; } }
		public static bool isClient { get { return state == NetworkPeerType.Client; } }
		public static NetworkPlayer player { get { return local; } }
		public static double time { get { return Time.realtimeSinceStartup; } }

		public static int maxConnections
		{
			get { return connectionLimit; }
			set
			{
				connectionLimit = value;
				if (hosted != null) hosted.limit = value;
			}
		}

		/// <summary>The peers this one is connected to: the server while this peer is a client; no client ever connects to the server.</summary>
		public static NetworkPlayer[] connections
		{
			get
			{
				if (state == NetworkPeerType.Client) return new NetworkPlayer[] { ServerPlayer() };
				return new NetworkPlayer[0];
			}
		}

		static NetworkPlayer ServerPlayer()
		{
			return new NetworkPlayer(0, LocalAddress, hosted == null ? 0 : hosted.port);
		}

		internal static bool ServerRunning { get { return hosted != null; } }
		internal static int ServerPort { get { return hosted == null ? 0 : hosted.port; } }

		public static void InitializeSecurity() {}

		/// <summary>This machine is known only as 127.0.0.1, which is not a public address.</summary>
		public static bool HavePublicAddress()
		{
			return false;
		}

		/// <summary>No connection tester is reached: a loopback address without NAT punchthrough.</summary>
		public static ConnectionTesterStatus TestConnection(bool forceTest = false)
		{
			return ConnectionTesterStatus.PrivateIPNoNATPunchthrough;
		}

		public static ConnectionTesterStatus TestConnectionNAT(bool forceTest = false)
		{
			return ConnectionTesterStatus.PrivateIPNoNATPunchthrough;
		}

		/// <summary>Starts the server in this process at once; NAT needs nothing here.</summary>
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			if (state != NetworkPeerType.Disconnected)
			{
				Debug.LogError("Network.InitializeServer: this peer is already " + state + ".");
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			if (connections < 0 || listenPort < 0 || listenPort > 65535)
			{
				Debug.LogError("Network.InitializeServer: incorrect parameters (" + connections + " connections, port " + listenPort + ").");
				return NetworkConnectionError.IncorrectParameters;
			}
			hosted = new Server();
			hosted.port = listenPort;
			hosted.limit = connections;
			hosted.password = incomingPassword ?? "";
			connectionLimit = connections;
			state = NetworkPeerType.Server;
			local = new NetworkPlayer(0, LocalAddress, listenPort);
			return NetworkConnectionError.NoError;
		}

		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			return Connect(IP, remotePort, "");
		}

		public static NetworkConnectionError Connect(HostData hostData)
		{
			string ip = hostData.ip != null && hostData.ip.Length > 0 ? hostData.ip[0] : "";
			if (hostData.ip != null)
				foreach (string candidate in hostData.ip)
					if (Reaches(candidate, hostData.port)) ip = candidate;
			return Connect(ip, hostData.port, "");
		}

		/// <summary>The attempt ends on the next frame: OnConnectedToServer, or OnFailedToConnect with the reason.</summary>
		public static NetworkConnectionError Connect(string IP, int remotePort, string password)
		{
			bool wasServer = state == NetworkPeerType.Server;
			if (state == NetworkPeerType.Client || state == NetworkPeerType.Connecting || wasServer && !Reaches(IP, remotePort))
			{
				Debug.LogError("Network.Connect: this peer is already " + state + ".");
				return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			}
			if (string.IsNullOrEmpty(IP))
			{
				Debug.LogError("Network.Connect: no address given.");
				return NetworkConnectionError.EmptyConnectTarget;
			}
			state = NetworkPeerType.Connecting;
			int mine = ++attempt;
			EngineLoop.NextFrame(delegate
			{
				if (state != NetworkPeerType.Connecting || mine != attempt) return;
				NetworkConnectionError result = NetworkConnectionError.NoError;
				if (!Reaches(IP, remotePort)) result = NetworkConnectionError.ConnectionFailed;
				else if ((password ?? "") != hosted.password) result = NetworkConnectionError.InvalidPassword;
				else if (hosted.limit < 1) result = NetworkConnectionError.TooManyConnectedPlayers;
				if (result == NetworkConnectionError.NoError)
				{
					state = NetworkPeerType.Client;
					local = new NetworkPlayer(1, LocalAddress, 0);
					EngineLoop.SendToAll("OnConnectedToServer");
					// The server that goes on in this process sees its new player.
					EngineLoop.SendToAll("OnPlayerConnected", local);
				}
				else
				{
					state = wasServer ? NetworkPeerType.Server : NetworkPeerType.Disconnected;
					EngineLoop.SendToAll("OnFailedToConnect", result);
				}
			});
			return NetworkConnectionError.NoError;
		}

		/// <summary>Only this process's own running server can be reached.</summary>
		static bool Reaches(string ip, int port)
		{
			if (hosted == null || port != hosted.port || ip == null) return false;
			string host = ip.Trim();
			return host == LocalAddress || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase);
		}

		public static void Disconnect()
		{
			Disconnect(200);
		}

		/// <summary>
		/// OnDisconnectedFromServer goes out at once, while isServer still tells which side is
		/// closing; a server stops and leaves the master-server list, a client leaves its server running.
		/// </summary>
		public static void Disconnect(int timeout)
		{
			if (state == NetworkPeerType.Disconnected) return;
			attempt++;
			if (state == NetworkPeerType.Server || state == NetworkPeerType.Client)
				EngineLoop.SendToAll("OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
			// The server that goes on in this process sees its player leave.
			if (state == NetworkPeerType.Client)
				EngineLoop.SendToAll("OnPlayerDisconnected", local);
			if (state == NetworkPeerType.Server)
			{
				hosted = null;
				MasterServer.UnregisterHost();
			}
			state = NetworkPeerType.Disconnected;
			local = new NetworkPlayer(-1, LocalAddress, 0);
		}

		/// <summary>A client may close its connection to the server; no client is ever connected to the server.</summary>
		public static void CloseConnection(NetworkPlayer target, bool sendDisconnectionNotification)
		{
			if (state == NetworkPeerType.Client && target == ServerPlayer()) Disconnect();
		}

		/// <summary>Not Unity's: back to no server, no connection and no registered host, for a test that starts afresh.</summary>
		public static void Reset()
		{
			attempt++;
			hosted = null;
			state = NetworkPeerType.Disconnected;
			local = new NetworkPlayer(-1, LocalAddress, 0);
			MasterServer.UnregisterHost();
			MasterServer.ClearHostList();
		}

		public static NetworkViewID AllocateViewID()
		{
			return new NetworkViewID(++lastViewID, local);
		}

		internal static void Register(NetworkView view)
		{
			if (view.viewID.id != 0) views[view.viewID.id] = view;
		}

		/// <summary>Object.Instantiate with new view ids for the clone's NetworkViews.</summary>
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			if (state != NetworkPeerType.Server && state != NetworkPeerType.Client)
			{
				Debug.LogError("Network.Instantiate: not connected, so nothing is instantiated.");
				return null;
			}
			GameObject source = prefab as GameObject;
			if ((object)source == null && prefab is Component) source = ((Component)prefab).gameObject;
			if (source == null || source.GetComponentsInChildren<NetworkView>(true).Length == 0)
			{
				Debug.LogError("Network.Instantiate: the prefab " + (prefab == null ? "(null)" : prefab.name) + " has no NetworkView.");
				return null;
			}
			Object clone = Object.Instantiate(prefab, position, rotation);
			GameObject go = clone as GameObject;
			if ((object)go == null) go = ((Component)clone).gameObject;
			foreach (NetworkView view in go.GetComponentsInChildren<NetworkView>(true))
				view.viewID = AllocateViewID();
			instantiated.Add(new KeyValuePair<GameObject, NetworkPlayer>(go, local));
			return clone;
		}

		public static void Destroy(NetworkViewID viewID)
		{
			NetworkView view;
			if (viewID.id != 0 && views.TryGetValue(viewID.id, out view) && view != null && view.viewID.id == viewID.id)
			{
				views.Remove(viewID.id);
				Object.Destroy(view.gameObject);
				return;
			}
			Debug.LogError("Network.Destroy: no object has the NetworkView " + viewID + ".");
		}

		/// <summary>Destroys the objects that this player made with Network.Instantiate.</summary>
		public static void DestroyPlayerObjects(NetworkPlayer playerID)
		{
			foreach (KeyValuePair<GameObject, NetworkPlayer> made in instantiated.ToArray())
				if (made.Value == playerID)
				{
					instantiated.Remove(made);
					if (made.Key != null) Object.Destroy(made.Key);
				}
		}

		// No peer ever joins later, so no RPC is kept in a buffer and there is nothing to remove.
		public static void RemoveRPCs(NetworkPlayer playerID) {}
		public static void RemoveRPCs(NetworkPlayer playerID, int group) {}
		public static void RemoveRPCs(NetworkViewID viewID) {}
		public static void RemoveRPCsInGroup(int group) {}

		// Levels and groups only split traffic between peers; with one peer nothing changes.
		public static void SetLevelPrefix(int prefix) {}
		public static void SetSendingEnabled(int group, bool enabled) {}
		public static void SetSendingEnabled(NetworkPlayer player, int group, bool enabled) {}
		public static void SetReceivingEnabled(NetworkPlayer player, int group, bool enabled) {}

		/// <summary>0 to this peer and to the server it is connected to, -1 to anyone else.</summary>
		public static int GetLastPing(NetworkPlayer player)
		{
			if (state == NetworkPeerType.Disconnected || state == NetworkPeerType.Connecting) return -1;
			return player == local || state == NetworkPeerType.Client && player == ServerPlayer() ? 0 : -1;
		}

		public static int GetAveragePing(NetworkPlayer player)
		{
			return GetLastPing(player);
		}

		internal static bool Started(string rpc)
		{
			if (state == NetworkPeerType.Server || state == NetworkPeerType.Client) return true;
			Debug.LogError("RPC " + rpc + " is not sent: no connection was started.");
			return false;
		}
	}

	public class HostData
	{
		public string[] ip;
		public int port;
		public string gameType;
		public string gameName;
		public string comment;
	}

	/// <summary>
	/// The master server, held in memory: it lists the one server that this process runs and
	/// registers, whatever ipAddress says; nothing is contacted.
	/// </summary>
	public static class MasterServer
	{
		class Registration
		{
			public string gameType;
			public string gameName;
			public string comment;
		}

		static Registration registered;
		static HostData[] received = new HostData[0];

		public static string ipAddress { get; set; } = Network.LocalAddress;
		public static int port { get; set; } = 23466;
		public static int updateRate { get; set; }
		public static bool dedicatedServer { get; set; }

		public static void RegisterHost(string gameTypeName, string gameName)
		{
			RegisterHost(gameTypeName, gameName, "");
		}

		public static void RegisterHost(string gameTypeName, string gameName, string comment)
		{
			if (!Network.isServer)
			{
				Debug.LogError("MasterServer.RegisterHost: no server is running, so none is registered.");
				return;
			}
			registered = new Registration();
			registered.gameType = gameTypeName;
			registered.gameName = gameName;
			registered.comment = comment;
		}

		public static void UnregisterHost()
		{
			registered = null;
		}

		/// <summary>The list is ready at once for PollHostList; an empty game type lists every type.</summary>
		public static void RequestHostList(string gameTypeName)
		{
			if (registered == null || !Network.ServerRunning || gameTypeName != "" && registered.gameType != gameTypeName)
			{
				received = new HostData[0];
				return;
			}
			HostData host = new HostData();
			host.ip = new string[] { Network.LocalAddress };
			host.port = Network.ServerPort;
			host.gameType = registered.gameType;
			host.gameName = registered.gameName;
			host.comment = registered.comment;
			received = new HostData[] { host };
		}

		public static HostData[] PollHostList()
		{
			return (HostData[])received.Clone();
		}

		public static void ClearHostList()
		{
			received = new HostData[0];
		}
	}

	/// <summary>Calls an RPC on this peer: the [RPC] method of that name, taking those arguments, on each script of the view's GameObject.</summary>
	internal static class LocalRPC
	{
		internal static void Run(Component view, string method, object[] args)
		{
			if (args == null) args = new object[0];
			bool named = false;
			bool called = false;
			foreach (MonoBehaviour script in view.gameObject.GetComponents<MonoBehaviour>())
			{
				MethodInfo m = Find(script.GetType(), method, args, ref named);
				if (m == null) continue;
				called = true;
				try
				{
					m.Invoke(script, args);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
				}
			}
			if (called) return;
			if (named) Debug.LogError("RPC " + method + ": no [RPC] method of that name on " + view.gameObject.name + " takes (" + Describe(args) + ").");
			else Debug.LogError("RPC " + method + ": no script on " + view.gameObject.name + " has an [RPC] method of that name.");
		}

		static MethodInfo Find(Type type, string method, object[] args, ref bool named)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != method || !m.IsDefined(typeof(RPC), true)) continue;
					named = true;
					if (Fits(m.GetParameters(), args)) return m;
				}
			return null;
		}

		static bool Fits(ParameterInfo[] ps, object[] args)
		{
			if (ps.Length != args.Length) return false;
			for (int i = 0; i < ps.Length; i++)
			{
				Type p = ps[i].ParameterType;
				if (args[i] == null ? p.IsValueType : !p.IsInstanceOfType(args[i])) return false;
			}
			return true;
		}

		static string Describe(object[] args)
		{
			string[] names = new string[args.Length];
			for (int i = 0; i < args.Length; i++) names[i] = args[i] == null ? "null" : args[i].GetType().Name;
			return string.Join(", ", names);
		}
	}
}
