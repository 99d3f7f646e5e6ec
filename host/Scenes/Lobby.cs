// Scene setups of online play through Photon: "LobbyTroll2" (the lobby that playButton opens: host a room, the room lists, the lobby controller "LobbyPrefab"), "GameOver" (the end of an online battle), "StateSyncPhoton" (TrollNetwork's view switch and shareObjectControl's synced cube).
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>A lobby button prefab under Resources path "Lobby/NAME", with a Label child.</summary>
		static GameObject LobbyButtonAsset(string name)
		{
			GameObject button = Asset("Lobby/" + name, name);
			if (button.transform.childCount == 0) Add<UILabel>(Child(button, "Label"));
			return button;
		}

		/// <summary>The lobby controller's join button prefab: HostButton_Troll, and GametoJoinScript showing the host's name.</summary>
		static GameObject HostButtonAsset()
		{
			GameObject joinButton = LobbyButtonAsset("HostButton");
			if (joinButton.GetComponent<HostButton_Troll>() == null)
			{
				Add<HostButton_Troll>(joinButton);
				Add<GametoJoinScript>(joinButton, g => g.theLabel = joinButton.transform.Find("Label").GetComponent<UILabel>());
			}
			return joinButton;
		}

		public static void LobbyTroll2()
		{
			const string ui = "UI Root (2D)/Camera/Anchor/";
			MainCamera("Main Camera");
			Add<Troll_Initializer>(Obj("Troll_Initializer"));
			// ConnectionData keeps itself across loads, so a lobby opened again finds the one it made.
			if (GameObject.Find("ConnectionDataObject") == null) Add<ConnectionData>(Obj("ConnectionDataObject"));
			// The room-list button (ServerButtonsMenu) and the lobby's join button (GametoJoinScript with HostButton_Troll).
			GameObject roomButton = LobbyButtonAsset("ServerButton");
			ServerButtonsMenu menu = roomButton.GetComponent<ServerButtonsMenu>() ?? Add<ServerButtonsMenu>(roomButton);
			menu.title = roomButton.transform.Find("Label").GetComponent<UILabel>();
			GameObject joinButton = HostButtonAsset();
			UIInput roomName = Input(ui + "RoomName");
			roomName.label = Label(ui + "RoomName/Label", "");
			roomName.text = "Random name";
			StartServerButton start = Add<StartServerButton>(Obj(ui + "StartServer"), s =>
			{
				s.roomName = roomName.label;
				s.lanConnectionButton = Obj(ui + "LAN");
				s.waiting = Obj(ui + "Waiting");
			});
			Add<LoadLANConnectionScene>(start.lanConnectionButton);
			Add<CreateListOfServerButtons>(Obj(ui + "ServerList"), c =>
			{
				c.prefButton = roomButton;
				c.initPoint = Obj(ui + "ServerList/InitPoint").transform;
			});
			Add<refreshServerList>(Obj(ui + "Refresh"), r =>
			{
				r.prefButton = roomButton;
				r.listBox = Obj(ui + "RefreshedList");
				r.initPoint = Obj(ui + "RefreshedList/InitPoint");
			});
			Add<JoinRandomRoom>(Obj(ui + "JoinRandom"));
			Add<BackButtonMainMenu>(Obj(ui + "Back"));
			// The lobby controller and its textured buttons, which send it their messages.
			GameObject lobby = Obj("LobbyPrefab");
			Add<Lobby_materials_Troll>(lobby);
			Add<Lobby_Troll>(lobby, l =>
			{
				l.startServerButton = start.gameObject;
				l.hostButton = joinButton;
				l.hostsList = Obj("LobbyPrefab/Hosts").transform;
			});
			Add<UITable>(Obj("LobbyPrefab/Hosts"), t =>
			{
				t.columns = 1;
				t.padding = new Vector2(0f, 10f);
			});
			Add<ServerListScript>(Obj("LobbyPrefab/Hosts"));
			foreach (string button in new string[] { "Button Refresh ServerList", "Button Reset", "Button Start Server", "Button Test Host" })
				Label("LobbyPrefab/" + button + "/Label", button);
			Add<OnlineJoinButton>(Obj("LobbyPrefab/Button Refresh ServerList"));
			Add<OnlineRefreshButton>(Obj("LobbyPrefab/Button Reset"));
			Add<OnlineHostButton>(Obj("LobbyPrefab/Button Start Server"));
			Add<TestHostButtonScript>(Obj("LobbyPrefab/Button Test Host"));
		}

		/// <summary>What the online battle adds for a dropped connection: ConnectionController1 with the battle's console and error pop-up, and Reconnection, which pushes the board's state after a rejoin.</summary>
		static void OnlineBattle(BattleManager bm)
		{
			Add<ConnectionController1>(Obj("ConnectionController"), c =>
			{
				c.GUIConsole = bm.GUIConsole;
				c.errorPopUp = bm.errorPopUp;
			});
			Add<Reconnection>(Obj("Reconnection"), r => r.enviromentPhotonGameObject = bm.gameObject);
		}

		public static void GameOver()
		{
			MainCamera("Main Camera");
			GameObject over = Obj("GameOver");
			Add<PhotonView>(over);
			Add<GameOver>(over, g => g.button = Obj("UI Root (2D)/Camera/Anchor/Back"));
			Add<UILabel>(Obj("UI Root (2D)/Camera/Anchor/Back"), l => l.text = "Back");
			Add<BackButtonMainMenu>(Obj("UI Root (2D)/Camera/Anchor/Back"));
			Obj("UI Root (2D)/Camera/Anchor/Back").SetActive(false);
		}

		/// <summary>The network demo: the three views that Troll_NetworkView_init switches, shareObjectControl, the synced cube that it takes control of, and the cube's prefab for TrollNetwork.Instantiate.</summary>
		public static void StateSyncPhoton()
		{
			MainCamera("Main Camera");
			Add<Troll_Initializer>(Obj("Troll_Initializer"));
			Add<Troll_NetworkView_init>(Obj("Troll_NetworkView_init"));
			Add<NetworkView>(Obj("Troll NetworkView"));
			Add<shareObjectControl>(Obj("Troll PhotonView"), s => s.SSPhoton_object = "Cube StateSync Photon 1");
			Add<NetworkView>(Obj("Troll PhotonView"));
			Obj("Troll uLinkView");
			Add<PhotonView>(Obj("Cube StateSync Photon 1"));
			GameObject cube = Asset("Cube StateSync Photon 1", "Cube StateSync Photon 1");
			if (cube.GetComponent<PhotonView>() == null) Add<PhotonView>(cube);
		}
	}
}
