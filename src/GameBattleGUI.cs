using UnityEngine;

/// <summary>
/// The NGUI battle screen over the board game: it sits on "TopPanel" and drives the current
/// player (GameFlowManager.Instance.CurrentGamePlayer) as BasicBattleGUI does. The onscreen
/// buttons call it by name (TMUIButtonScript), the beast list, attack buttons and tabs by
/// message, and the item, monster and pause pictures by their IDs.
/// </summary>
public class GameBattleGUI : MonoBehaviour {

	private static GameBattleGUI _instance;

	//The item panel (BattleModeItemPanelScript) and what is on it
	public GameObject itemPanel;
	public ItemPictureScript[] itemPictures;
	public ItemUseButtonScript itemUseButton;
	public MonsterPictureScript[] monsterPictures;
	public PausePictureScript[] pausePictures;
	//The attack/defend tabs, each with the holder that it shows
	public AttackDefendButtonScript[] tabs;
	public AttackDefendHolderScript[] tabHolders;

	public static GameBattleGUI Instance {
		get {
			return _instance;
		}
	}

	void Awake () {
		_instance = this;
	}

	void Start () {
		for (int i = 0; i < pausePictures.Length; i++) {
			pausePictures[i].receiveID(i);
		}
	}

	void Update () {
		GamePlayer player = GameFlowManager.Instance.CurrentGamePlayer;
		if (player == null) {
			return;
		}
		// Each monster picture stands for the current player's monster at its place on the list, 0 past its end.
		for (int i = 0; i < monsterPictures.Length; i++) {
			monsterPictures[i].receiveID(i < player.MonstersCurrentlyOnBoard.Count ? player.MonstersCurrentlyOnBoard[i].Info.monsterID : 0);
		}
	}

	GamePlayer.MonsterOnBoard MonsterWithID(int theID) {
		return GameFlowManager.Instance.CurrentGamePlayer.MonstersCurrentlyOnBoard.Find(monster => monster.Info.monsterID == theID);
	}

	Items ItemWithID(int theID) {
		return GameFlowManager.Instance.CurrentGamePlayer.ItemsCurrentlyHeld.Find(item => item._id == theID);
	}

	#region BEASTS AND ATTACKS

	/// A beast button of the list (named after its monster's ID) selects that monster, as a tap on its tile does.
	void BeastSelected(GameObject beast) {
		GameFlowManager.Instance.CurrentGamePlayer.SelectMonster(MonsterWithID(int.Parse(beast.name)));
	}

	/// The commands that BasicBattleGUI offers: the selected monster has moved, the player is commanding.
	bool CanCommand() {
		GamePlayer player = GameFlowManager.Instance.CurrentGamePlayer;
		return player != null && player.PlayersState == GamePlayer.PlayerState.TAKING_TURN_COMMANDING_MONSTERS && player.SelectedMonster != null && player.SelectedMonster.hasMoved;
	}

	/// The item choice that BasicBattleGUI offers: the player is choosing an item for the selected monster.
	bool ChoosingItem() {
		GamePlayer player = GameFlowManager.Instance.CurrentGamePlayer;
		return player != null && player.PlayersState == GamePlayer.PlayerState.TAKING_TURN_USING_ITEMS;
	}

	void AttackButtonClicked(string typeOfAttack) {
		if (!CanCommand()) {
			return;
		}
		switch (typeOfAttack) {
		case "Elemental":
			if (!GameFlowManager.Instance.CurrentGamePlayer.SelectedMonster.Info.isAvatar) {
				GameFlowManager.Instance.CurrentGamePlayer.SelectedAttackElemental();
			}
			break;
		case "Conjunction":
			if (GameFlowManager.Instance.CurrentGamePlayer.ConjunctionAvailable()) {
				GameFlowManager.Instance.CurrentGamePlayer.SelectedConjuntion();
			}
			break;
		default:
			GameFlowManager.Instance.CurrentGamePlayer.SelectedAttack();
			break;
		}
	}

	/// Confirms the attack on the enemy picked on the board.
	void ConfirmAction() {
		if (GameFlowManager.Instance.CurrentGamePlayer != null && GameFlowManager.Instance.CurrentGamePlayer.PlayersState == GamePlayer.PlayerState.TAKING_TURN_COMPARING_MONSTERS) {
			GameFlowManager.Instance.CurrentGamePlayer.ConfirmAttack();
		}
	}

	/// Goes back one step: from the compare screen to picking the enemy, from there to the commands.
	void Cancel() {
		if (GameFlowManager.Instance.CurrentGamePlayer == null) {
			return;
		}
		switch (GameFlowManager.Instance.CurrentGamePlayer.PlayersState) {
		case GamePlayer.PlayerState.TAKING_TURN_COMPARING_MONSTERS:
			GameFlowManager.Instance.CurrentGamePlayer.CancelAttackCompare();
			break;
		case GamePlayer.PlayerState.TAKING_TURN_ATTACKING_MONSTER:
			GameFlowManager.Instance.CurrentGamePlayer.SelectedAttackCancel();
			break;
		case GamePlayer.PlayerState.TAKING_TURN_ATTACKING_ELEMENTAL_MONSTER:
			GameFlowManager.Instance.CurrentGamePlayer.SelectedAttackElementalCancel();
			break;
		case GamePlayer.PlayerState.TAKING_TURN_CONJUNCTION_MONSTER:
			GameFlowManager.Instance.CurrentGamePlayer.SelectedConjuntionCancel();
			break;
		}
	}

	/// The clicked tab shows its holder and goes dark (its button off); the other tabs light up, their holders hidden.
	void tabClicked(string tabName) {
		for (int i = 0; i < tabs.Length; i++) {
			if (tabs[i].name == tabName) {
				tabs[i].SendMessage("goDark");
				tabHolders[i].SendMessage("moveOn");
			} else {
				tabs[i].SendMessage("goBright");
				tabHolders[i].SendMessage("moveOff");
			}
		}
	}

	#endregion

	#region ITEMS

	/// Onscreen button: the selected monster uses an item; the pictures get the held items' IDs.
	void ItemsClicked() {
		if (!CanCommand()) {
			return;
		}
		GameFlowManager.Instance.CurrentGamePlayer.SelectedItems();
		for (int i = 0; i < itemPictures.Length; i++) {
			itemPictures[i].receiveID(i < GameFlowManager.Instance.CurrentGamePlayer.ItemsCurrentlyHeld.Count ? GameFlowManager.Instance.CurrentGamePlayer.ItemsCurrentlyHeld[i]._id : 0);
		}
		itemPanel.SendMessage("ItemClicked");
	}

	/// Onscreen button: back to the commands without using an item.
	void ItemsCancelClicked() {
		if (!ChoosingItem()) {
			return;
		}
		GameFlowManager.Instance.CurrentGamePlayer.SelectedItemSelectCancel();
		itemUseButton.gameObject.SetActive(false);
		itemPanel.SendMessage("ConfirmClicked");
	}

	public void ItemPictureClicked(int theID) {
		if (ItemWithID(theID) == null) {
			return;
		}
		itemUseButton.receiveID(theID);
		itemUseButton.gameObject.SetActive(true);
	}

	public void ItemUseButtonClicked(int theID) {
		if (!ChoosingItem()) {
			return;
		}
		GameFlowManager.Instance.CurrentGamePlayer.SelectedItemToUse(ItemWithID(theID));
		itemPanel.SendMessage("ConfirmClicked");
	}

	public void MonsterPictureClicked(int theID) {
		GameFlowManager.Instance.CurrentGamePlayer.SelectMonster(MonsterWithID(theID));
	}

	#endregion

	public void PausePictureClicked(int theID, bool isTeam1) {
		GameFlowManager.Instance.PauseGame(!GameFlowManager.Instance.IsPaused());
		print("Team " + (isTeam1 ? 1 : 2) + " picture " + theID + (GameFlowManager.Instance.IsPaused() ? " paused" : " resumed") + " the game");
	}
}
