using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A player of the board game: its monsters, their placement on the board and the commands of
/// its turn. The board is played by tapping tiles: a placement tile moves the monster being
/// placed, an own monster selects it, a tile in reach moves it, an enemy next to it is attacked.
/// </summary>
public partial class GamePlayer : MonoBehaviour {

	public enum PlayerState {
		NONE,
		READY_TO_PLACE_KING,
		PLACED_KING,
		READY_TO_PLACE_MONSTERS,
		PLACED_MONSTERS,
		TAKING_TURN_COMMANDING_MONSTERS,
		TAKING_TURN_MOVING_MONSTER,
		TAKING_TURN_COMPARING_MONSTERS,
		TAKING_TURN_CONJUNCTION_MONSTER,
		TAKING_TURN_ATTACKING_MONSTER,
		TAKING_TURN_ATTACKING_ELEMENTAL_MONSTER,
		TAKING_TURN_USING_ITEMS,
		TAKING_TURN_FINISHED,
		TURN_OVER
	}

	public partial class MonsterOnBoard {
		/// The monster as listed in AvailableMonsters; Info is the copy that battles and items change.
		public MonsterInfo monsterInfo;
		public GameObject gameobject;
		public int columPosition;
		public int rowPosition;
		public bool hasMoved;
		public bool hasActed;
		public int startColum;
		public int startRow;
	}

	public string PlayerName;
	public int PlayerTeam;
	public bool Automated = false;
	/// The piece put on the board for each monster; it carries a BoardCharacterMovementController.
	public GameObject MonsterPrefab;
	/// The monsters this player brings; the one with isAvatar is its king.
	public List<MonsterInfo> AvailableMonsters = new List<MonsterInfo>();
	public List<MonsterOnBoard> MonstersCurrentlyOnBoard = new List<MonsterOnBoard>();
	public List<Items> ItemsHeld = new List<Items>();
	public MonsterOnBoard SelectedMonster;
	public MonsterOnBoard SelectedMonsterToInteract;

	private PlayerState _playerState = PlayerState.NONE;
	/// The attack state that led to the compare screen.
	private PlayerState _attackState;

	public PlayerState PlayersState {
		get {
			return _playerState;
		}
	}

	/// The items that are left (an item used up is no longer shown).
	public List<Items> ItemsCurrentlyHeld {
		get {
			return ItemsHeld.FindAll(item => item.GetAmount() > 0);
		}
	}

	public bool IsAutomated() {
		return Automated;
	}

	void Update () {
		if (GameFlowManager.Instance.CurrentGamePlayer != this || GameFlowManager.Instance.IsPaused()) {
			return;
		}
		if (Automated) {
			AutomatedUpdate();
			return;
		}
		if (!Input.GetMouseButtonDown(0)) {
			return;
		}
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
			TileSelected(Mathf.RoundToInt(hit.transform.position.x / 10), Mathf.RoundToInt(hit.transform.position.z / 10));
		}
	}

	/// An automated player takes the map's placements and ends its turns at once.
	void AutomatedUpdate() {
		switch (_playerState) {
		case PlayerState.READY_TO_PLACE_KING:
			ChangePlayerState(PlayerState.PLACED_KING);
			break;
		case PlayerState.READY_TO_PLACE_MONSTERS:
			foreach (MonsterInfo info in AvailableMonsters) {
				if (!info.isAvatar) {
					PlaceMonsterOnBoard(info);
					AcceptMonsterPlacementGUI(false);
				}
			}
			FinishPlacingMonsters();
			break;
		case PlayerState.PLACED_MONSTERS:
			ChangePlayerState(PlayerState.TURN_OVER);
			break;
		case PlayerState.TAKING_TURN_COMMANDING_MONSTERS:
			SelectedTurnEnd();
			break;
		}
	}

	public void ChangePlayerState(PlayerState newState) {
		_playerState = newState;
		GameTerrainHandler.Instance.ResetAllColors();
		switch (newState) {
		case PlayerState.READY_TO_PLACE_KING:
			Camera.main.GetComponent<GameCamera>().ZoomToTileExtents(GameTerrainHandler.Instance.GetInitialKingPlacement(PlayerTeam));
			foreach (MonsterInfo info in AvailableMonsters) {
				if (info.isAvatar) {
					PlaceMonsterOnBoard(info);
				}
			}
			ColorTiles(GameTerrainHandler.Instance.GetInitialKingPlacement(PlayerTeam), "Blue");
			break;
		case PlayerState.READY_TO_PLACE_MONSTERS:
			ColorTiles(GameTerrainHandler.Instance.GetInitialKingPlacement(PlayerTeam), "Blue");
			break;
		case PlayerState.PLACED_KING:
		case PlayerState.TAKING_TURN_COMMANDING_MONSTERS:
			SelectedMonster = null;
			SelectedMonsterToInteract = null;
			break;
		case PlayerState.TAKING_TURN_ATTACKING_MONSTER:
		case PlayerState.TAKING_TURN_ATTACKING_ELEMENTAL_MONSTER:
		case PlayerState.TAKING_TURN_CONJUNCTION_MONSTER:
			foreach (MonsterOnBoard enemy in EnemiesInReach()) {
				GameTerrainHandler.Instance.ChangeBlockColor(enemy.rowPosition, enemy.columPosition, "Red");
			}
			break;
		}
	}

	#region BOARD

	void TileSelected(int x, int y) {
		switch (_playerState) {
		case PlayerState.READY_TO_PLACE_KING:
		case PlayerState.READY_TO_PLACE_MONSTERS:
			if (SelectedMonster != null && IsPlacementTile(x, y) && MonsterAt(x, y) == null) {
				SetPosition(SelectedMonster, x, y);
			}
			break;
		case PlayerState.TAKING_TURN_COMMANDING_MONSTERS:
			if (!SelectMonster(MonsterAt(x, y)) && SelectedMonster != null && !SelectedMonster.hasMoved && GetMovementTiles().Exists(tile => tile.xPosition == x && tile.yPosition == y)) {
				SelectedMonster.startColum = SelectedMonster.columPosition;
				SelectedMonster.startRow = SelectedMonster.rowPosition;
				SelectedMonster.gameobject.GetComponent<BoardCharacterMovementController>().FindPathTo(x, y);
				SelectedMonster.columPosition = x;
				SelectedMonster.rowPosition = y;
				ChangePlayerState(PlayerState.TAKING_TURN_MOVING_MONSTER);
			}
			break;
		case PlayerState.TAKING_TURN_ATTACKING_MONSTER:
		case PlayerState.TAKING_TURN_ATTACKING_ELEMENTAL_MONSTER:
		case PlayerState.TAKING_TURN_CONJUNCTION_MONSTER:
			MonsterOnBoard enemy = MonsterAt(x, y);
			if (enemy != null && EnemiesInReach().Contains(enemy)) {
				SelectedMonsterToInteract = enemy;
				_attackState = _playerState;
				ChangePlayerState(PlayerState.TAKING_TURN_COMPARING_MONSTERS);
				Camera.main.GetComponent<GameCamera>().ZoomToBattleView();
				GameFlowManager.Instance.PlayerSelectedEnemy();
			}
			break;
		}
	}

	/// Selects an own monster that has not acted, while commanding (a tap on its tile, or the NGUI beast list
	/// and monster pictures); false for any other monster.
	public bool SelectMonster(MonsterOnBoard own) {
		if (_playerState != PlayerState.TAKING_TURN_COMMANDING_MONSTERS || own == null || !MonstersCurrentlyOnBoard.Contains(own) || own.hasActed) {
			return false;
		}
		SelectedMonster = own;
		GameTerrainHandler.Instance.ResetAllColors();
		if (!own.hasMoved) {
			ColorTiles(GetMovementTiles().ToArray(), "Blue");
		}
		return true;
	}

	void ColorTiles(GameTerrainHandler.PlacementTile[] tiles, string colour) {
		foreach (GameTerrainHandler.PlacementTile tile in tiles) {
			GameTerrainHandler.Instance.ChangeBlockColor(tile.yPosition, tile.xPosition, colour);
		}
	}

	bool IsPlacementTile(int x, int y) {
		foreach (GameTerrainHandler.PlacementTile tile in GameTerrainHandler.Instance.GetInitialKingPlacement(PlayerTeam)) {
			if (tile.xPosition == x && tile.yPosition == y) {
				return true;
			}
		}
		return false;
	}

	/// The monster of any player at that tile, or null.
	MonsterOnBoard MonsterAt(int x, int y) {
		foreach (GamePlayer player in GameFlowManager.Instance.ListPlayers()) {
			foreach (MonsterOnBoard monster in player.MonstersCurrentlyOnBoard) {
				if (monster.columPosition == x && monster.rowPosition == y) {
					return monster;
				}
			}
		}
		return null;
	}

	/// The enemies next to the selected monster (one tile up, down, left or right).
	List<MonsterOnBoard> EnemiesInReach() {
		List<MonsterOnBoard> enemies = new List<MonsterOnBoard>();
		foreach (GamePlayer player in GameFlowManager.Instance.ListPlayers()) {
			if (player.PlayerTeam == PlayerTeam) {
				continue;
			}
			foreach (MonsterOnBoard monster in player.MonstersCurrentlyOnBoard) {
				if (Mathf.Abs(monster.columPosition - SelectedMonster.columPosition) + Mathf.Abs(monster.rowPosition - SelectedMonster.rowPosition) == 1) {
					enemies.Add(monster);
				}
			}
		}
		return enemies;
	}

	void SetPosition(MonsterOnBoard monster, int x, int y) {
		monster.columPosition = x;
		monster.rowPosition = y;
		monster.gameobject.transform.position = new Vector3(x * 10, GameTerrainHandler.Instance.GetTileAt(x, y).gameobject.transform.position.y, y * 10);
	}

	void RemoveMonster(MonsterOnBoard monster) {
		MonstersCurrentlyOnBoard.Remove(monster);
		Destroy(monster.gameobject);
	}

	/// True when one of this player's monsters stands on the tile (it can be walked through).
	public bool IsTileOccupided(int x, int y) {
		foreach (MonsterOnBoard monster in MonstersCurrentlyOnBoard) {
			if (monster.columPosition == x && monster.rowPosition == y) {
				return true;
			}
		}
		return false;
	}

	/// The free tiles that the selected monster can reach: a path of as many steps as its speed through free
	/// tiles and its own monsters, the tiles that BoardCharacterMovementController walks.
	public List<GameTerrainHandler.PlacementTile> GetMovementTiles() {
		List<GameTerrainHandler.PlacementTile> tiles = new List<GameTerrainHandler.PlacementTile>();
		if (SelectedMonster == null) {
			return tiles;
		}
		int reach = SelectedMonster.Info.speed + SelectedMonster.Info.speedEffect;
		// steps is 1 + the steps taken to a tile, 0 where no path has led yet.
		int[,] steps = new int[GameTerrainHandler.Instance.GetMapWidth, GameTerrainHandler.Instance.GetMapHeight];
		List<GameTerrainHandler.PlacementTile> open = new List<GameTerrainHandler.PlacementTile>();
		open.Add(new GameTerrainHandler.PlacementTile{teamID = PlayerTeam, xPosition = SelectedMonster.columPosition, yPosition = SelectedMonster.rowPosition});
		steps[SelectedMonster.columPosition, SelectedMonster.rowPosition] = 1;
		for (int i = 0; i < open.Count; i++) {
			int fromX = open[i].xPosition, fromY = open[i].yPosition;
			int[] xs = { fromX + 1, fromX - 1, fromX, fromX }, ys = { fromY, fromY, fromY + 1, fromY - 1 };
			for (int d = 0; d < 4; d++) {
				int x = xs[d], y = ys[d];
				if (steps[fromX, fromY] <= reach && x >= 0 && y >= 0 && x < steps.GetLength(0) && y < steps.GetLength(1) && steps[x, y] == 0 && (MonsterAt(x, y) == null || IsTileOccupided(x, y))) {
					steps[x, y] = steps[fromX, fromY] + 1;
					open.Add(new GameTerrainHandler.PlacementTile{teamID = PlayerTeam, xPosition = x, yPosition = y});
					if (MonsterAt(x, y) == null) {
						tiles.Add(open[open.Count - 1]);
					}
				}
			}
		}
		return tiles;
	}

	public GameObject GetSelectedMonster() {
		if (SelectedMonster == null) {
			return null;
		}
		return SelectedMonster.gameobject;
	}

	public Vector2 GetAvatarPosition() {
		foreach (MonsterOnBoard monster in MonstersCurrentlyOnBoard) {
			if (monster.Info.isAvatar) {
				return new Vector2(monster.columPosition, monster.rowPosition);
			}
		}
		return Vector2.zero;
	}

	public Vector2 GetSelectedMonsterPosition() {
		return new Vector2(SelectedMonster.columPosition, SelectedMonster.rowPosition);
	}

	public Vector2 GetSelectedMonsterToInteractPosition() {
		return new Vector2(SelectedMonsterToInteract.columPosition, SelectedMonsterToInteract.rowPosition);
	}

	#endregion

	#region PLACEMENT

	/// Puts the monster on the first free placement tile of the team, selected so that a tap moves it.
	public void PlaceMonsterOnBoard(MonsterInfo info) {
		foreach (GameTerrainHandler.PlacementTile tile in GameTerrainHandler.Instance.GetInitialKingPlacement(PlayerTeam)) {
			if (MonsterAt(tile.xPosition, tile.yPosition) == null) {
				MonsterOnBoard monster = new MonsterOnBoard();
				monster.monsterInfo = info;
				monster.Info = info;
				monster.gameobject = Instantiate(MonsterPrefab) as GameObject;
				monster.gameobject.name = info.monsterName;
				MonstersCurrentlyOnBoard.Add(monster);
				SetPosition(monster, tile.xPosition, tile.yPosition);
				SelectedMonster = monster;
				return;
			}
		}
		print("No free placement tile left for " + info.monsterName);
	}

	/// false keeps the monster where it stands, true takes it off the board again.
	public void AcceptMonsterPlacementGUI(bool cancel) {
		if (cancel) {
			RemoveMonster(SelectedMonster);
		}
		SelectedMonster = null;
	}

	public void FinishPlacingMonsters() {
		ChangePlayerState(PlayerState.PLACED_MONSTERS);
	}

	#endregion

	#region TURN COMMANDS

	public void SelectedTurnEnd() {
		foreach (MonsterOnBoard monster in MonstersCurrentlyOnBoard) {
			monster.hasMoved = false;
			monster.hasActed = false;
		}
		SelectedMonster = null;
		ChangePlayerState(PlayerState.TURN_OVER);
	}

	public void SelectedMoveMonsterAccepted() {
		SelectedMonster.hasMoved = true;
		MonsterOnBoard monster = SelectedMonster;
		ChangePlayerState(PlayerState.TAKING_TURN_COMMANDING_MONSTERS);
		SelectedMonster = monster;
	}

	/// The monster walks back to the tile where its move began.
	public void SelectedMoveMonsterCancel() {
		SelectedMonster.gameobject.GetComponent<BoardCharacterMovementController>().FindPathTo(SelectedMonster.startColum, SelectedMonster.startRow);
		SelectedMonster.columPosition = SelectedMonster.startColum;
		SelectedMonster.rowPosition = SelectedMonster.startRow;
		BackToCommanding();
	}

	public void SelectedCancelMove() {
		SelectedMonster.hasMoved = false;
		SelectedMoveMonsterCancel();
	}

	/// Another monster of this player stands next to the selected one and can join its attack.
	public bool ConjunctionAvailable() {
		return Helpers().Count > 0;
	}

	List<MonsterOnBoard> Helpers() {
		List<MonsterOnBoard> helpers = new List<MonsterOnBoard>();
		foreach (MonsterOnBoard monster in MonstersCurrentlyOnBoard) {
			if (Mathf.Abs(monster.columPosition - SelectedMonster.columPosition) + Mathf.Abs(monster.rowPosition - SelectedMonster.rowPosition) == 1) {
				helpers.Add(monster);
			}
		}
		return helpers;
	}

	public void SelectedConjuntion() {
		ChangePlayerState(PlayerState.TAKING_TURN_CONJUNCTION_MONSTER);
	}

	public void SelectedAttack() {
		ChangePlayerState(PlayerState.TAKING_TURN_ATTACKING_MONSTER);
	}

	public void SelectedAttackElemental() {
		ChangePlayerState(PlayerState.TAKING_TURN_ATTACKING_ELEMENTAL_MONSTER);
	}

	/// Hits the tile under the selected monster with its element, by its elemental attack.
	public void SelectedTerrainAttack() {
		int element = ((int)SelectedMonster.Info.monsterType - 1) % 7;
		GameTerrainHandler.Instance.AttackTerrainTile(SelectedMonster.columPosition, SelectedMonster.rowPosition, (GameTerrainHandler.BlockType)(element * 3 + 1), SelectedMonster.Info.attackElemental + SelectedMonster.Info.attackEffect);
		MonsterDone();
	}

	public void SelectedItems() {
		ChangePlayerState(PlayerState.TAKING_TURN_USING_ITEMS);
	}

	public void SelectedItemToUse(Items item) {
		if (item.UseItem()) {
			item.ApplyEffect(SelectedMonster);
		}
		MonsterDone();
	}

	public void SelectedWait() {
		MonsterDone();
	}

	/// The attack takes attack minus defence (elemental: elemental attack minus elemental defence)
	/// from the enemy's health, at least 1; a conjunction adds the helpers' attack.
	public void ConfirmAttack() {
		MonsterInfo attacker = SelectedMonster.Info;
		MonsterInfo defender = SelectedMonsterToInteract.Info;
		int damage;
		if (_attackState == PlayerState.TAKING_TURN_ATTACKING_ELEMENTAL_MONSTER) {
			damage = attacker.attackElemental - defender.defenseElemental;
		} else {
			damage = attacker.attack + attacker.attackEffect - defender.defense - defender.defenseEffect;
			if (_attackState == PlayerState.TAKING_TURN_CONJUNCTION_MONSTER) {
				foreach (MonsterOnBoard helper in Helpers()) {
					damage += helper.Info.attack + helper.Info.attackEffect;
				}
			}
		}
		damage = Mathf.Max(1, damage);
		SelectedMonsterToInteract.Info.healthCurrent -= damage;
		print(attacker.monsterName + " hits " + defender.monsterName + " for " + damage);
		if (SelectedMonsterToInteract.Info.healthCurrent + SelectedMonsterToInteract.Info.healthCurrentEffect <= 0) {
			SelectedMonsterToInteract.Info.dead = true;
			foreach (GamePlayer player in GameFlowManager.Instance.ListPlayers()) {
				if (player.MonstersCurrentlyOnBoard.Contains(SelectedMonsterToInteract)) {
					player.RemoveMonster(SelectedMonsterToInteract);
				}
			}
		}
		MonsterDone();
	}

	public void CancelAttackCompare() {
		SelectedMonsterToInteract = null;
		Camera.main.GetComponent<GameCamera>().ZoomToBoard();
		ChangePlayerState(_attackState);
	}

	public void SelectedConjuntionCancel() {
		BackToCommanding();
	}

	public void SelectedAttackCancel() {
		BackToCommanding();
	}

	public void SelectedAttackElementalCancel() {
		BackToCommanding();
	}

	public void SelectedItemSelectCancel() {
		BackToCommanding();
	}

	/// Back to the action buttons with the same monster selected.
	void BackToCommanding() {
		MonsterOnBoard monster = SelectedMonster;
		ChangePlayerState(PlayerState.TAKING_TURN_COMMANDING_MONSTERS);
		SelectedMonster = monster;
	}

	/// The selected monster has acted and cannot be commanded again this turn.
	void MonsterDone() {
		SelectedMonster.hasActed = true;
		ChangePlayerState(PlayerState.TAKING_TURN_COMMANDING_MONSTERS);
		Camera.main.GetComponent<GameCamera>().ZoomToBoard();
	}

	#endregion
}
