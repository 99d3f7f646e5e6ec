// Scene setup "BattleMenus": the board game (its setup) with the NGUI battle menus over it: GameBattleGUI on "TopPanel" with the attack buttons, confirm, cancel and the attack/defend tabs (NGUI buttons with their colliders), the sliding beast list, the sliding item panel, the monster and the pause pictures.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static GameObject MenuButton(GameObject parent, string path)
		{
			GameObject button = Child(parent, path);
			Label(PathOf(button) + "/Label", button.name);
			return button;
		}

		internal static string PathOf(GameObject go)
		{
			return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
		}

		public static void BattleMenus()
		{
			BoardGame();
			GameObject ui = Obj("UI Root (2D)/Camera/Anchor");
			GameObject top = Child(ui, "TopPanel");
			GameBattleGUI gui = Add<GameBattleGUI>(top);

			// The attack buttons report to their parent, so they are children of TopPanel.
			GameObject[] attack = new GameObject[10];
			string[] types = { "Physical", "Elemental", "Conjunction" };
			for (int i = 0; i < types.Length; i++)
				Add<BMAttackButtonScript>(attack[i] = MenuButton(top, types[i]), b => b.typeOfAttack = types[i]);
			Add<BMAttackCancelButtonScript>(attack[3] = MenuButton(top, "Cancel"));
			Add<BMConfirmActionScript>(attack[4] = MenuButton(top, "Confirm"));
			GameObject[] defend = new GameObject[10];
			Add<TMUIButtonScriptCharacterControls>(defend[0] = MenuButton(top, "Items"), b => b.functionToCall = "ItemsClicked");
			gui.tabs = new AttackDefendButtonScript[2];
			gui.tabHolders = new AttackDefendHolderScript[2];
			string[] tabs = { "Attack", "Defend" };
			GameObject[][] held = { attack, defend };
			for (int i = 0; i < 2; i++)
			{
				GameObject tab = MenuButton(top, "Tabs/" + tabs[i]);
				Add<BoxCollider>(tab);
				Add<UIButton>(tab);
				gui.tabs[i] = Add<AttackDefendButtonScript>(tab, b => b.thePanel = top);
				Add<BMMainPanelTabScript>(tab, b => b.mainPanel = top);
				gui.tabHolders[i] = Add<AttackDefendHolderScript>(Child(top, tabs[i] + "Holder"), h => h.children = held[i]);
			}

			// The beast list: a table of beast buttons, loaded when its tab slides it on.
			GameObject beast = Asset("BattleMenus/BeastButton", "BeastButton");
			Add<UISprite>(Child(beast, "Background"), s => s.transform.localScale = new Vector3(240f, 60f, 1f));
			Add<BMBeastButtonScript>(beast);
			Add<BMBeastInfoScript>(beast, b =>
			{
				b.nameLabel = Add<UILabel>(Child(beast, "Name"));
				b.ownerLabel = Add<UILabel>(Child(beast, "Owner"));
				b.typeLabel = Add<UILabel>(Child(beast, "Type"));
				b.LevelLabel = Add<UILabel>(Child(beast, "Level"));
			});
			GameObject beastPanel = Child(ui, "BeastPanel");
			Add<Animation>(beastPanel);
			GameObject list = Child(beastPanel, "BeastList");
			UITable table = Add<UITable>(list, t => t.columns = 1);
			Add<BMLoadBeasts>(list, l => l.beastButton = beast);
			Add<BMBeastTabScript>(MenuButton(beastPanel, "Tab"), t => t.theBeastList = table);

			// The item panel: four item pictures, the use button and the cancel button.
			GameObject items = Child(ui, "ItemsPanel");
			Add<Animation>(items);
			gui.itemPanel = items;
			gui.itemPictures = new ItemPictureScript[4];
			for (int i = 0; i < 4; i++)
				gui.itemPictures[i] = Add<ItemPictureScript>(MenuButton(items, "Item" + (i + 1)));
			Add<BattleModeItemPanelScript>(items, p =>
			{
				p.item1 = gui.itemPictures[0].gameObject;
				p.item2 = gui.itemPictures[1].gameObject;
				p.item3 = gui.itemPictures[2].gameObject;
				p.item4 = gui.itemPictures[3].gameObject;
			});
			gui.itemUseButton = Add<ItemUseButtonScript>(MenuButton(items, "Use"));
			gui.itemUseButton.gameObject.SetActive(false);
			Add<TMUIButtonScript>(MenuButton(items, "Cancel"), b => b.functionToCall = "ItemsCancelClicked");

			gui.monsterPictures = new MonsterPictureScript[3];
			for (int i = 0; i < 3; i++)
				gui.monsterPictures[i] = Add<MonsterPictureScript>(Child(ui, "MonsterPictures/Monster" + i));
			gui.pausePictures = new PausePictureScript[2];
			for (int i = 0; i < 2; i++)
				gui.pausePictures[i] = Add<PausePictureScript>(Child(ui, "PausePanel/Team" + (i + 1)), p => p.isTeam1 = i == 0);
			// The pause panel's way back to the main menu.
			Add<BMBackToMainMenu>(MenuButton(ui, "PausePanel/MainMenu"));
		}
	}
}
