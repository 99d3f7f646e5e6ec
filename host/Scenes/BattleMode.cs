// Scene setups "BattleModeNGUI" (the battle of two teams on one device, BattleManager.offline true) and "BattleMode" (the same scene for online play, offline false): the Board with BattleManager, its cameras, the placement UI, the card menus, the action buttons and the prefabs that BattleManager spawns.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Battle pairs each of these seven element names with Colossus, Ranger and Vanguard. The
		/// results name both BattleManager fields and unit prefabs, 21 in all, such as
		/// "FireColossus". BoardGame uses the same names for its effect assets.
		/// </summary>
		static readonly string[] BattleElements = { "Fire", "Grass", "Water", "Earth", "Wind", "Snow", "Dark" };

		/// <summary>
		/// Both setups go through Battle. They differ only in BattleManager.offline, and the online
		/// one also runs OnlineBattle at the end.
		/// </summary>
		public static void BattleModeNGUI()
		{
			Battle(true);
		}

		public static void BattleMode()
		{
			Battle(false);
		}

		/// <summary>A unit prefab: AStarCharacter and stepAside on the root, the animated model as a child of the same name (BattleManager finds it by name).</summary>
		static GameObject BattleUnit(string name, string model)
		{
			// A prefab already registered under this Resources path is returned as it is, so the
			// components below are added only the first time.
			GameObject prefab = Scenes.Prefab("Battle/" + name);
			if (prefab != null) return prefab;
			prefab = Asset("Battle/" + name, name);
			Add<AStarCharacter>(prefab);
			Add<stepAside>(prefab);
			GameObject node = Child(prefab, model);
			Add<Animation>(node);
			// Avatar models get one Renderer child for each of the eleven parts in avatarParts, as
			// AvatarPrefab builds, but without materials.
			if (model.StartsWith("Avatar"))
				foreach (string part in avatarParts)
					Add<Renderer>(Child(node, part));
			return prefab;
		}

		/// <summary>A card prefab with the labels and sprite that the card menus fill, and its click script.</summary>
		static GameObject BattleCard<T>(string name, bool titled) where T : MonoBehaviour
		{
			GameObject prefab = Scenes.Prefab("Battle/" + name);
			if (prefab != null) return prefab;
			prefab = Asset("Battle/" + name, name);
			Add<T>(prefab);
			Add<BoxCollider>(prefab);
			Add<UILabel>(Child(prefab, "UILabel"));
			Add<UISprite>(Child(prefab, "UISprite"));
			// Titled cards also get Title and Level labels. PreBattleCard and MenuCard are titled;
			// CharacterCard is not.
			if (titled)
			{
				Add<UILabel>(Child(prefab, "Title"));
				Add<UILabel>(Child(prefab, "Level"));
			}
			return prefab;
		}

		static GameObject[] BattleAssets(string kind, int count)
		{
			GameObject[] assets = new GameObject[count];
			// Index i gives the path Battle/KIND+i. For example, kind "square" with count 21 gives
			// square0 to square20. A registered prefab wins over a new asset.
			for (int i = 0; i < count; i++) assets[i] = Scenes.Prefab("Battle/" + kind + i) ?? Asset("Battle/" + kind + i, kind + i);
			return assets;
		}

		static void Battle(bool offline)
		{
			const string ui = "UI Root/Camera/Anchor/Panel/";
			const string actions = "UI Actions/Camera/Anchor/";
			const string menu = "Z - Menus/Anchor - Top Right/Menu Tween/";
			Vector3 middle = new Vector3(45, 0, 45);
			foreach (string name in new string[] { "CameraOne", "CameraTwo" })
			{
				GameObject c = Obj(name);
				// The two cameras stand at height 95 on opposite sides of the board's middle along
				// x, at -42 and 133. LookAt then aims both at (45, 0, 45).
				c.transform.position = new Vector3(name == "CameraOne" ? -42 : 133, 95, 45);
				c.transform.LookAt(middle);
			}
			Camera main = MainCamera("Main Camera");
			// The main camera starts with CameraOne's position and rotation.
			main.transform.position = Obj("CameraOne").transform.position;
			main.transform.rotation = Obj("CameraOne").transform.rotation;
			Add<Camera>(Obj("CameraAttacks"));

			GameObject board = Obj("Board");
			Add<PhotonView>(board);
			Add<EnviromentState_Controller>(board);
			BattleManager bm = Add<BattleManager>(board);
			bm.offline = offline;
			bm.center = Obj("Center");
			bm.GUIConsole = Add<GUIText>(Obj("GUI Console"));
			foreach (string e in BattleElements)
				foreach (string kind in new string[] { "Colossus", "Ranger", "Vanguard" })
					typeof(BattleManager).GetField(e + kind).SetValue(bm, BattleUnit(e + kind, e + kind));
			bm.prefAvatarMale = BattleUnit("AvatarMalePrefab", "AvatarMale");
			bm.prefAvatarFemale = BattleUnit("AvatarFemalePrefab", "AvatarFemale");
			GameObject[] squares = BattleAssets("square", 21);
			foreach (GameObject square in squares)
			{
				// The first square that already carries a BoxOverlayScript ends the loop, so it
				// and every square after it keep their present setup.
				if (square.GetComponent<BoxOverlayScript>() != null) break;
				square.tag = "box";
				square.transform.localScale = new Vector3(10, 1, 10);
				Add<BoxCollider>(square);
				Add<BoxOverlayScript>(square);
			}
			bm.squares = squares;
			bm.fx = BattleAssets("fx", 11);
			bm.fx_change = BattleAssets("fx_change", 7);
			// An empty array, not null, so the board has no rocks.
			bm.rocks = new GameObject[0];

			// placement: the pre-battle cards (initializingNGUI), their stats label, the avatar and Done buttons
			GameObject cards = Obj("Z - 2D UI/Anchor - Bottom/Cards");
			Obj("Z - 2D UI/Anchor - Bottom/Cards/First Item -Position Anchor");
			Add<initializingNGUI>(cards, n => n.prefItemGUI = BattleCard<selectingCharacters>("PreBattleCard", true));
			Label("Z - 2D UI/Anchor - Top Right/Button/Label_Stats", "");
			Obj("Z - View UI");
			Add<selectingAvatar>(Obj(ui + "Button - Avatar"));
			Add<startBattleButton>(Obj(ui + "Button-Done"));
			Obj(ui + "Background - Frame");
			bm.z2dUI = Obj("Z - 2D UI");
			bm.zViewUI = Obj("Z - View UI");

			// battle: the card menus, the stats label, the camera button
			bm.zMenus = Obj("Z - Menus");
			// TrimEnd drops the trailing slash, giving the path "Z - Menus/Anchor - Top Right/Menu
			// Tween".
			bm.menuTween = Obj(menu.TrimEnd('/'));
			Label(menu + "Stats/Label_Stats", "");
			Obj(menu + "Characters/First Position");
			Add<initializingNGUI_characters>(Obj(menu + "Characters"), n => { n.board = board; n.prefItemGUI = BattleCard<selectingCharacters_Menu>("CharacterCard", false); });
			Add<cameraButton>(Obj(menu + "Button Camera"));
			bm.cameraButton = Obj(menu + "Button Camera/Background");
			Add<UISlicedSprite>(bm.cameraButton, s => s.spriteName = "camera_button_orig");
			bm.zViewMenu = Obj("Z - View Menu");
			Obj("Z - View Menu/Anchor/Offset Menu/First Item -Position Anchor");
			Add<initializingNGUI_Menus>(Obj("Z - View Menu/Anchor/Offset Menu"), n => { n.board = board; n.prefItemGUI = BattleCard<selectingCharacters_Menu>("MenuCard", true); });

			// the action bar and the conjunction panel
			bm.uiActions = Obj("UI Actions");
			bm.waitButton = Obj(actions + "Panel/Wait");
			Add<waitButton>(bm.waitButton);
			bm.itemButton = Obj(actions + "Panel/Item");
			Add<ItemButton>(bm.itemButton);
			bm.terrainButton = Obj(actions + "Panel/Terrain");
			Add<terrainAttackButton>(bm.terrainButton);
			bm.physicalButton = Obj(actions + "Panel/Physical");
			Add<physicalAttackButton>(bm.physicalButton);
			bm.elementalButton = Obj(actions + "Panel/Elemental");
			Add<elementalAttackButton>(bm.elementalButton);
			bm.conjuctionButton = Obj(actions + "Panel/Conjunction");
			Add<conjuctionAttackButton>(bm.conjuctionButton);
			bm.attackButton = Obj(actions + "Panel/Attack");
			Label(actions + "Panel/Attack/Label", "Attack");
			Add<attackRangeButton>(bm.attackButton);
			bm.cancelButton = Obj(actions + "Panel/Cancel");
			Add<cancelButton>(bm.cancelButton);
			Add<conjuctionBackButton>(Obj(actions + "Panel Conjunction/Back"));
			GameObject friend = Scenes.Prefab("Battle/ConjunctionButton");
			// The conjunction friend button is built only when no prefab is registered under
			// Battle/ConjunctionButton, so its components are added once.
			if (friend == null)
			{
				friend = Asset("Battle/ConjunctionButton", "ConjunctionButton");
				Add<UIImageButton>(friend);
				Add<conjuctionFriendButton>(friend);
				Add<UISprite>(Child(friend, "Background"));
			}
			bm.prefConjuctionButton = friend;
			bm.infoBox = Label(actions + "InfoBox", "");

			bm.errorPopUp = Obj("UI Popups/ErrorPopUp");
			bm.yourTurnPicture = Obj("UI Popups/YourTurn");
			// The your-turn picture starts hidden.
			bm.yourTurnPicture.SetActive(false);
			// Only the online setup gets the extra OnlineBattle wiring.
			if (!offline) OnlineBattle(bm);
		}
	}
}
