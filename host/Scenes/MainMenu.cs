// Scene setup "MainMenu": the main menu that the login screen opens: the six MainMenuGUI panels, the sliding main and play-game panels with the title bar "TopPanel", the buttons that open other scenes, and the saved-avatar preview.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>An object at PATH with an Animation (its slide clips are art).</summary>
		static GameObject Animated(string path)
		{
			GameObject go = Obj(path);
			Add<Animation>(go);
			return go;
		}

		/// <summary>A sliding panel: the holder at PATH with MMPanelAnimationScipt, its background and buttons.</summary>
		static GameObject SlidingPanel(string path, string background, params string[] buttons)
		{
			GameObject panel = Obj(path);
			Add<MMPanelAnimationScipt>(panel, m =>
			{
				m.panelBackground = Animated(path + "/" + background);
				for (int i = 0; i < buttons.Length; i++) m.buttonsArray[i] = Animated(path + "/" + buttons[i]);
			});
			return panel;
		}

		/// <summary>The menu's avatar prefab NAME: an "Idle" animation and the part variants that LoadSavedAvatar binds by path.</summary>
		static GameObject MenuAvatar(string name)
		{
			GameObject prefab = Asset("MainMenu/" + name, name);
			if (prefab.GetComponent<Animation>() != null) return prefab;
			Add<Animation>(prefab);
			foreach (string part in avatarParts)
				Add<Renderer>(Child(prefab, part));
			return prefab;
		}

		public static void MainMenu()
		{
			const string ui = "UI Root (2D)/Camera/Anchor/";
			MainCamera("Main Camera");
			// MainMenuGUI keeps one of its six panels active; MainMenuButtonScript buttons call it by name.
			GameObject gui = Obj("MainMenuGUI");
			gui.tag = "MainMenuGUI";
			MainMenuGUI menu = Add<MainMenuGUI>(gui);
			// The main panel slides off and the play-game panel (2000 off, as movePanelHolderAway leaves it, once its children are made) slides in through TopPanel.
			menu.mainPanel = SlidingPanel(ui + "MainMenuPanel", "MainMenu", "Campaign", "Versus", "Play", "Button_AvatarSlider", "SandBox");
			GameObject playGame = SlidingPanel(ui + "PlayGamePanel", "PlayGame", "PlayOffline", "PlayOnline", "Back");
			menu.campaignPanel = Obj(ui + "CampaignPanel");
			menu.versusPanel = Obj(ui + "VersusPanel");
			menu.shopPanel = Obj(ui + "ShopPanel");
			menu.invPanel = Obj(ui + "InventoryPanel");
			menu.teamPanel = Obj(ui + "TeamPanel");
			Add<MainMenuButtonScript>(Obj(ui + "MainMenuPanel/Campaign"), b => b.functionToCall = "mmCampaignClicked");
			Add<MainMenuButtonScript>(Obj(ui + "MainMenuPanel/Versus"), b => b.functionToCall = "mmVersusClicked");
			Add<MainMenuButtonScript>(Obj(ui + "CampaignPanel/Back"), b => b.functionToCall = "mmBackClicked");
			Add<MainMenuButtonScript>(Obj(ui + "VersusPanel/Back"), b => b.functionToCall = "mmBackClicked");
			Add<MainMenuLevelPictureScript>(Obj(ui + "CampaignPanel/Level1"));
			Add<MainMenuButton>(Obj(ui + "MainMenuPanel/Play"), b => b.ObjectToMoveAway = playGame);
			Add<MainMenuButton>(Obj(ui + "PlayGamePanel/Back"), b => b.ObjectToMoveAway = menu.mainPanel);
			Add<TitleBarAnimationScript>(Animated(ui + "TopPanel"), t =>
			{
				t.titleBarLabel = Label(ui + "TopPanel/Title", "MainMenuPanel");
				t.panelOnScreen = menu.mainPanel;
			});
			// The play-game panel's pair: each slides its own panel on over the background, and the other's off.
			foreach (string mode in new string[] { "Offline", "Online" })
			{
				GameObject button = Obj(ui + "PlayGamePanel/Play" + mode);
				UISprite sprite = Add<UISprite>(button);
				Add<UIButton>(button);
				Add<pmButtonHighlightScript>(button, h =>
				{
					h.theSprite = sprite;
					h.buttonEnabled = mode == "Offline";
				});
				Add<UIPanel>(Animated(ui + "PlayGamePanel/" + mode + "Panel"));
			}
			foreach (string mode in new string[] { "Offline", "Online" })
				Add<PlayOfflineButtonScript>(Obj(ui + "PlayGamePanel/Play" + mode), p =>
				{
					p.thePanel = Obj(ui + "PlayGamePanel/" + mode + "Panel").GetComponent<UIPanel>();
					p.theBackground = Obj(ui + "PlayGamePanel/PlayGame");
					p.theOtherButton = Obj(ui + "PlayGamePanel/Play" + (mode == "Offline" ? "Online" : "Offline"));
					p.thePlayGamePanel = playGame;
				});
			// The online battle, for a player who is in a Photon room (made in the lobby).
			Add<PlayBattleMode>(Obj(ui + "PlayGamePanel/OnlinePanel/BattleMode"));
			Add<playButton>(Obj(ui + "PlayGamePanel/OnlinePanel/Lobby"));
			Add<LoadLANConnectionScene>(Obj(ui + "PlayGamePanel/OnlinePanel/LAN"));
			playGame.transform.localPosition = new Vector3(2000, 2000, 0);
			Add<loadSandBoxMode>(Obj(ui + "MainMenuPanel/SandBox"));
			Add<MainMenuExit>(Obj(ui + "MainMenuPanel/Exit"));
			// The avatar slider slides out the avatar buttons; the saved avatar stands beside the menu.
			Add<UIEditAvatar>(Obj(ui + "MainMenuPanel/Button_AvatarSlider"), e =>
			{
				e.theOtherButtons[0] = Animated(ui + "MainMenuPanel/NewAvatar");
				e.theOtherButtons[1] = Animated(ui + "MainMenuPanel/EditAvatar");
				e.theOtherButtons[2] = Animated(ui + "MainMenuPanel/CloseAvatar");
			});
			Add<newAvatarButton>(Obj(ui + "MainMenuPanel/NewAvatar"));
			Add<newAvatarButton>(Obj(ui + "MainMenuPanel/EditAvatar"));
			Add<LoadSavedAvatar>(Obj("AvatarPreview"), a =>
			{
				a.malePref = MenuAvatar("Avatar0");
				a.femalePref = MenuAvatar("AvatarFemale");
			});
			foreach (GameObject panel in new GameObject[] { menu.campaignPanel, menu.versusPanel, menu.shopPanel, menu.invPanel, menu.teamPanel })
				panel.SetActive(false);
		}
	}
}
