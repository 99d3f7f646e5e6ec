using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the board game through its states: the debug setup finds the players, the level is built,
/// each player places its king and monsters, the order of play is decided and the players take
/// their turns in that order. The flow waits while the game is paused (PauseGame).
/// </summary>
public class GameFlowManager : PauseableCoroutineBase {

	public enum GameState {
		DEBUGSETUP,
		INITIALISE,
		PLAYERSETUP,
		DECIDEWHOGOESFIRST,
		PLAYERTURNS
	}

	public delegate void PlayerSelectedEnemyHandler();
	public event PlayerSelectedEnemyHandler OnPlayerSelectedEnemy;

	/// How long the order of play is shown before the first turn.
	public float TurnOrderDisplayTime = 3f;

	private static GameFlowManager _instance;
	private GameState _gameState = GameState.DEBUGSETUP;
	private GamePlayer _currentPlayer;
	private GamePlayer[] _players;
	private GamePlayer[] _turnOrder;
	private bool _paused = false;

	public static GameFlowManager Instance {
		get {
			return _instance;
		}
	}

	public GameState CurrentGameState {
		get {
			return _gameState;
		}
	}

	public GamePlayer CurrentGamePlayer {
		get {
			return _currentPlayer;
		}
	}

	void Awake () {
		_instance = this;
	}

	void Start () {
		StartCoroutine(GameFlow());
	}

	public bool IsPaused() {
		return _paused;
	}

	public void PauseGame(bool pause) {
		_paused = pause;
	}

	public GamePlayer[] ListPlayers() {
		return _players;
	}

	/// Null until the order of play has been decided.
	public GamePlayer[] GetPlayerTurnOrder() {
		return _turnOrder;
	}

	/// Called by the current player when it has picked the enemy to interact with.
	public void PlayerSelectedEnemy() {
		if (OnPlayerSelectedEnemy != null) {
			OnPlayerSelectedEnemy();
		}
	}

	IEnumerator GameFlow() {
		Object[] found = FindObjectsOfType(typeof(GamePlayer));
		_players = new GamePlayer[found.Length];
		for (int i = 0; i < found.Length; i++) {
			_players[i] = (GamePlayer)found[i];
		}
		yield return PauseCheck();

		_gameState = GameState.INITIALISE;
		GameTerrainHandler.Instance.SetupLevel();
		while (GameTerrainHandler.Instance.AreAnimationsPlaying()) {
			yield return PauseCheck();
		}

		_gameState = GameState.PLAYERSETUP;
		foreach (GamePlayer player in _players) {
			_currentPlayer = player;
			player.ChangePlayerState(GamePlayer.PlayerState.READY_TO_PLACE_KING);
			while (player.PlayersState != GamePlayer.PlayerState.PLACED_KING) {
				yield return PauseCheck();
			}
			player.ChangePlayerState(GamePlayer.PlayerState.READY_TO_PLACE_MONSTERS);
			while (player.PlayersState != GamePlayer.PlayerState.TURN_OVER) {
				yield return PauseCheck();
			}
		}
		_currentPlayer = null;

		_gameState = GameState.DECIDEWHOGOESFIRST;
		Camera.main.GetComponent<GameCamera>().ZoomToBoardSide();
		// The first player is drawn at random; the others follow in their list order.
		int first = Random.Range(0, _players.Length);
		_turnOrder = new GamePlayer[_players.Length];
		for (int i = 0; i < _players.Length; i++) {
			_turnOrder[i] = _players[(first + i) % _players.Length];
		}
		for (float shown = 0; shown < TurnOrderDisplayTime; shown += Time.deltaTime) {
			yield return PauseCheck();
		}

		_gameState = GameState.PLAYERTURNS;
		for (int turn = 0; ; turn = (turn + 1) % _turnOrder.Length) {
			_currentPlayer = _turnOrder[turn];
			_currentPlayer.ChangePlayerState(GamePlayer.PlayerState.TAKING_TURN_COMMANDING_MONSTERS);
			Camera.main.GetComponent<GameCamera>().ZoomToBoard();
			while (_currentPlayer.PlayersState != GamePlayer.PlayerState.TURN_OVER) {
				yield return PauseCheck();
			}
		}
	}
}
