// Scene setups of LAN play through Unity networking: "ConnectionLAN" (start a server or connect to one), "Connection" (the master-server lobby), "BattleModeLAN" (the battle with what its LAN scripts need).
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>An NGUI input at PATH that shows its text in its label; returns the label, which the LAN scripts read.</summary>
		static UILabel InputLabel(string path, string text)
		{
			UIInput input = Input(path);
			input.label = Label(path + "/Label", "");
			input.text = text;
			return input.label;
		}

		public static void ConnectionLAN()
		{
			const string ui = "UI Root (2D)/Camera/Anchor/Panel/";
			MainCamera("Main Camera");
			StartLANServerButton server = Add<StartLANServerButton>(Obj(ui + "StartServer"));
			server.port = InputLabel(ui + "ServerPort", "25000");
			server.ipaddress = Label(ui + "IPAddress", "");
			server.waiting = Obj(ui + "Waiting");
			Add<UISprite>(server.waiting, s => s.spriteName = "Waiting");
			server.waiting.SetActive(false);
			server.backButton = Obj(ui + "Back");
			Add<BackButtonLANConnection>(server.backButton);
			ConnectionButton client = Add<ConnectionButton>(Obj(ui + "Connect"));
			client.ipAddress = InputLabel(ui + "Address", "127.0.0.1");
			client.port = InputLabel(ui + "Port", "25000");
		}

		/// <summary>The LAN lobby: the master-server functions, the chosen host's data, the lobby controller (its hosts list gets a join button for each host on the master server, which opens BattleModeLAN) with its textured buttons (Start Server hosts through the master-server functions), the ways to the LAN screen and back to the main menu, and the synced cube.</summary>
		public static void Connection()
		{
			const string ui = "UI Root (2D)/Camera/Anchor/";
			MainCamera("Main Camera");
			ConnectionFunctions_Troll functions = Add<ConnectionFunctions_Troll>(Obj("ConnectionFunctions"));
			functions.MS_ipAddress = "127.0.0.1";
			functions.MS_natFacilitatorIP = "127.0.0.1";
			// ConnectionData keeps itself across loads, so a lobby opened again finds the one it made.
			if (GameObject.Find("ConnectionDataObject") == null) Add<ConnectionData>(Obj("ConnectionDataObject"));
			Add<LoadLANConnectionScene>(Obj(ui + "LAN"));
			Add<BackButtonMainMenu>(Obj(ui + "Back"));
			Lobby_materials_Troll lobby = Add<Lobby_materials_Troll>(Obj("LobbyPrefab"));
			lobby.background = (Texture)Resources.Load("Lobby/Background", typeof(Texture));
			lobby.refreshButton = (Texture)Resources.Load("Lobby/Refresh", typeof(Texture));
			lobby.resetButton = (Texture)Resources.Load("Lobby/Reset", typeof(Texture));
			lobby.startServerButton = (Texture)Resources.Load("Lobby/StartServer", typeof(Texture));
			Add<Lobby_Troll>(lobby.gameObject, l =>
			{
				l.startServerButton = functions.gameObject;
				l.hostButton = HostButtonAsset();
				l.hostsList = Obj("LobbyPrefab/Hosts").transform;
				l.gameSceneName = "BattleModeLAN";
			});
			Add<UITable>(Obj("LobbyPrefab/Hosts"), t => t.columns = 1);
			Add<ServerListScript>(Obj("LobbyPrefab/Hosts"));
			Add<GUITexture>(Obj("LobbyPrefab/Background"));
			foreach (string button in new string[] { "Button Refresh ServerList", "Button Reset", "Button Start Server" })
			{
				Add<GUITexture>(Obj("LobbyPrefab/" + button));
				Label("LobbyPrefab/" + button + "/Label", button);
			}
			Add<OnlineJoinButton>(Obj("LobbyPrefab/Button Refresh ServerList"));
			Add<OnlineRefreshButton>(Obj("LobbyPrefab/Button Reset"));
			Add<OnlineHostButton>(Obj("LobbyPrefab/Button Start Server"));
			// The synced cube that TrollNetwork.Instantiate makes, and the receiver of its RPC.
			GameObject cube = Asset("Networking/CubeStateSync", "Cube StateSync 1");
			if (cube.GetComponent<NetworkView>() == null) Add<NetworkView>(cube);
			Add<NetworkView>(Obj("SyncControl"), v => v.viewID = Network.AllocateViewID());
			Add<shareObjectControl>(Obj("SyncControl"), s => s.enableGUI = false);
		}

		/// <summary>The battle scene of BattleModeNGUI (BattleManager offline: its online flow runs through Photon only), with what the LAN scripts need: the chosen host's data and the reconnection, which pushes the Board's environment state.</summary>
		public static void BattleModeLAN()
		{
			Battle(true);
			// Reconnection reads the chosen host from it; the lobby's copy comes along when the battle is reached from there.
			if (GameObject.Find("ConnectionDataObject") == null) Add<ConnectionData>(Obj("ConnectionDataObject"));
			GameObject board = Obj("Board");
			Add<Reconnection>(Obj("Reconnection"), r => r.enviromentDefaultGameObject = r.enviromentPhotonGameObject = board);
		}
	}
}
