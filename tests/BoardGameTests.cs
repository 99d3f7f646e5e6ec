using UnityEngine;
using Xunit;

public class BoardGameTests
{
	/// <summary>
	/// Player1 is Alice and Player2 is Bob, each found anew so a reloaded scene is followed.
	/// </summary>
	internal static GamePlayer Alice { get { return GameObject.Find("Player1").GetComponent<GamePlayer>(); } }
	internal static GamePlayer Bob { get { return GameObject.Find("Player2").GetComponent<GamePlayer>(); } }

	internal static string Tile(int column, int row)
	{
		// Arguments are column then row, but the tile name puts the row first: Tile(5, 2) taps
		// "Tile_R2_C5".
		return "tap TerrainHolder/Tile_R" + row + "_C" + column;
	}

	internal static GamePlayer.MonsterOnBoard OnBoard(GamePlayer player, string name)
	{
		// Gives null for a monster that is not on the board; Where then throws.
		return player.MonstersCurrentlyOnBoard.Find(m => m.Info.monsterName == name);
	}

	static Vector2 Where(GamePlayer player, string name)
	{
		GamePlayer.MonsterOnBoard m = OnBoard(player, name);
		return new Vector2(m.columPosition, m.rowPosition);
	}

	/// The board-game SCENE (BoardGame, or BattleMenus with the NGUI menus over it) with the map built.
	internal static Host.Session Board(string scene = "BoardGame")
	{
		Host.Session session = TestHost.Start(scene);
		// Ten frames let the map be built before any command is sent.
		session.Run("wait 10");
		return session;
	}

	/// Alice: king on the map's first tile, Ember moved to (5,2); Bob: king, Pebble moved to (5,7).
	internal static Host.Session Placed(Host.Session session = null)
	{
		session = session ?? Board();
		session.Run("gui Accept Placement", "gui Select", Tile(5, 2), "gui Accept Placement", "gui Finish Turn");
		// Three frames pass before Bob's placement starts.
		session.Run("wait 3", "gui Accept Placement", "gui Select", Tile(5, 7), "gui Accept Placement", "gui Finish Turn");
		return session;
	}

	/// Alice's turn with Ember walked to (5,6), next to Pebble, and the move accepted.
	internal static Host.Session Moved(Host.Session session = null, System.Action turns = null)
	{
		session = session ?? Placed();
		session.Run("wait 7");
		// The turn order decides who goes first; if it is Bob, his turn is ended so that Alice
		// moves.
		if (GameFlowManager.Instance.CurrentGamePlayer == Bob) session.Run("gui End Turn");
		session.Run("wait 3");
		// Runs once Alice's turn has begun and before Ember moves; the camera test checks the
		// camera there.
		if (turns != null) turns();
		session.Run(Tile(5, 2), Tile(5, 6), "wait 5", "gui Accept Move");
		return session;
	}

	[Fact]
	public void TheMapIsBuiltFromTheXmlWithItsHeights()
	{
		Board();
		Assert.Equal(GameFlowManager.GameState.PLAYERSETUP, GameFlowManager.Instance.CurrentGameState);
		Assert.Equal(100, GameObject.Find("TerrainHolder").transform.childCount);
		Assert.Equal(4f, GameObject.Find("TerrainHolder/Tile_R0_C0").transform.position.y);
		Assert.Equal(2f, GameObject.Find("TerrainHolder/Tile_R9_C0").transform.position.y);
		Assert.Equal(-2f, GameObject.Find("TerrainHolder/Tile_R5_C0").transform.position.y);
		Assert.Equal(1f, GameObject.Find("TerrainHolder/Tile_R4_C4").transform.position.y);
		// Tiles lie 10 apart by column on x and by row on z: row 2, column 3 is at (30, 0, 20).
		Assert.Equal(new Vector3(30f, 0f, 20f), GameObject.Find("TerrainHolder/Tile_R2_C3").transform.position);
	}

	[Fact]
	public void EachPlayerPlacesItsKingAndMonstersThenTheOrderIsShown()
	{
		Host.Session session = Board();
		session.Run("gui Accept Placement", "gui Select", Tile(5, 2), "gui Accept Placement", "gui Select");
		Assert.Equal(new Vector2(4, 1), Where(Alice, "Alice"));
		Assert.Equal(new Vector2(5, 2), Where(Alice, "Ember"));
		Assert.Equal(new Vector2(5, 1), Where(Alice, "Torrent"));
		session.Run("gui Cancel Placement", "show");
		Assert.Null(GameObject.Find("Torrent"));
		Assert.Contains("label: Name: Torrent", GUI.LastFrame);
		session.Run("gui Finish Turn", "gui Accept Placement", "gui Select", "gui Accept Placement", "gui Finish Turn");
		Assert.Equal(new Vector2(5, 8), Where(Bob, "Bob"));
		Assert.Equal(new Vector2(4, 8), Where(Bob, "Pebble"));
		Assert.Equal(GameFlowManager.GameState.DECIDEWHOGOESFIRST, GameFlowManager.Instance.CurrentGameState);
		Assert.Contains("box: Player turn order is as follows", GUI.LastFrame);
		Assert.Contains("box: 1: " + GameFlowManager.Instance.GetPlayerTurnOrder()[0].PlayerName, GUI.LastFrame);
		Assert.Equal(2, GameFlowManager.Instance.GetPlayerTurnOrder().Length);
	}

	[Fact]
	public void AMonsterMovesAttacksAndTheNextPlayerFollows()
	{
		Host.Session session = Moved();
		// Ember on (5,6) stands at (50, 0.5, 60) by the same 10-per-tile spacing.
		Assert.Equal(new Vector3(50f, 0.5f, 60f), GameObject.Find("Ember").transform.position);
		session.Run("gui Attack", Tile(5, 7));
		Assert.Contains("box: Pebble", GUI.LastFrame);
		session.Run("gui Accept");
		Assert.Equal(33, OnBoard(Bob, "Pebble").Info.healthCurrent);
		session.Run("gui End Turn");
		Assert.Equal(Bob, GameFlowManager.Instance.CurrentGamePlayer);
		Assert.Equal(GamePlayer.PlayerState.TAKING_TURN_COMMANDING_MONSTERS, Bob.PlayersState);
	}

	[Theory]
	[InlineData("Attack", "Cancel Attack", 33)]
	[InlineData("Attack Elemental", "Cancel Elemental Attack", 32)]
	public void TheAttackTakesAttackLessDefenceAndCancelGoesBack(string attack, string cancel, int health)
	{
		Host.Session session = Moved();
		session.Run("gui " + attack, "gui " + cancel);
		Assert.Equal(GamePlayer.PlayerState.TAKING_TURN_COMMANDING_MONSTERS, Alice.PlayersState);
		// A tapped target can be cancelled and tapped again before Accept.
		session.Run("gui " + attack, Tile(5, 7), "gui Cancel", Tile(5, 7), "gui Accept");
		Assert.Equal(health, OnBoard(Bob, "Pebble").Info.healthCurrent);
		// After attacking, tapping Ember's tile does not select it again.
		session.Run(Tile(5, 6), "show");
		Assert.DoesNotContain("box: Monster currently Selected: Ember", GUI.LastFrame);
	}

	[Fact]
	public void AnItemRaisesTheMonsterAndIsUsedUp()
	{
		Host.Session session = Moved();
		session.Run("gui Items", "gui Small Attack");
		Assert.Equal(5, OnBoard(Alice, "Ember").Info.attackEffect);
		Assert.Single(Alice.ItemsCurrentlyHeld);
	}

	[Fact]
	public void ATerrainAttackTurnsTheTileToTheMonstersElement()
	{
		Host.Session session = Moved();
		GameObject snow = GameObject.Find("TerrainHolder/Tile_R6_C5");
		session.Run("gui Attack Terrain");
		// Compared with == so that a destroyed tile counts as null, as Unity objects do.
		Assert.True(snow == null);
		Assert.Equal(GameTerrainHandler.BlockType.BONFIRES, GameTerrainHandler.Instance.GetTileAt(5, 6).type);
		Assert.NotNull(GameObject.Find("FX_Fire_Attack(Clone)"));
	}

	[Fact]
	public void CancelMoveWalksBackAndWaitEndsTheMonstersTurn()
	{
		Host.Session session = Moved();
		session.Run("gui Cancel Move", "wait 5");
		Assert.Equal(new Vector2(5, 2), Where(Alice, "Ember"));
		Assert.Equal(new Vector3(50f, 0.5f, 20f), GameObject.Find("Ember").transform.position);
		session.Run(Tile(5, 3), "wait 2", "gui Accept Move", "gui Wait", Tile(5, 3), Tile(5, 4), "show");
		Assert.Equal(new Vector2(5, 3), Where(Alice, "Ember"));
		Assert.DoesNotContain("button: Accept Move", GUI.LastFrame);
	}

	static bool InView(int column, int row)
	{
		Vector3 v = Camera.main.WorldToViewportPoint(new Vector3(column * 10, 0, row * 10));
		// Inside the viewport on both axes and in front of the camera.
		return v.x > 0 && v.x < 1 && v.y > 0 && v.y < 1 && v.z > 0;
	}

	[Fact]
	public void TheCameraZoomsToTheTilesTheSideTheBoardAndTheBattle()
	{
		Host.Session session = Board();
		Transform camera = Camera.main.transform;
		Assert.True(System.Array.TrueForAll(GameTerrainHandler.Instance.GetInitialKingPlacement(0), t => InView(t.xPosition, t.yPosition)));
		Assert.True(camera.forward.z < 0);
		session.Run("gui Accept Placement", "gui Select", Tile(5, 2), "gui Accept Placement", "gui Finish Turn", "wait 3", "gui Accept Placement");
		Assert.True(camera.forward.z > 0);
		session.Run("gui Select", Tile(5, 7), "gui Accept Placement", "gui Finish Turn", "wait 2");
		Assert.True(camera.position.x > 140);
		Moved(session, () => Assert.True(camera.position.z < -50));
		session.Run("gui Attack", Tile(5, 7), "wait 4");
		Assert.True(InView(5, 6) && InView(5, 7));
		Assert.True((camera.position - new Vector3(50, 0, 65)).magnitude < 50);
	}

	[Fact]
	public void AMoveReachesOnlyTilesThatAPathWithinTheSpeedLeadsTo()
	{
		Host.Session session = Placed();
		session.Run("wait 7");
		Assert.Equal(Bob, GameFlowManager.Instance.CurrentGamePlayer);
		// Pebble moved to (5,5) stands in Ember's way, so no path within its speed reaches (5,6)
		// and Ember stays.
		session.Run(Tile(5, 7), Tile(5, 5), "wait 5", "gui Accept Move", "gui End Turn", "wait 3", Tile(5, 2), Tile(5, 6), "wait 5", "show");
		Assert.Equal(new Vector2(5, 2), Where(Alice, "Ember"));
		Assert.DoesNotContain("button: Accept Move", GUI.LastFrame);
	}

	[Fact]
	public void AnAutomatedPlayerPlacesEverythingAndEndsItsTurns()
	{
		Host.Session session = Board();
		session.Run("set Player2 GamePlayer.Automated true", "gui Accept Placement", "gui Finish Turn", "wait 7", "gui End Turn");
		Assert.Equal(3, Bob.MonstersCurrentlyOnBoard.Count);
		Assert.Equal(Alice, GameFlowManager.Instance.CurrentGamePlayer);
	}

	[Fact]
	public void ALargeHealthItemAddsToTheCurrentHealthAsTheSmallOneDoes()
	{
		Host.Session session = Moved();
		session.Run("gui Items", "gui Large Health");
		Assert.Equal(10, OnBoard(Alice, "Ember").Info.healthCurrentEffect);
		Assert.Equal(20, OnBoard(Alice, "Ember").Info.healthMax);
	}

	[Fact]
	public void AMapRowShorterThanTheWidthLeavesItsCellsEmptyAndTheBoardRises()
	{
		string maps = System.IO.Path.Combine(Resources.Root, "Maps");
		string shortRow = System.IO.Path.Combine(maps, "AShortRow.xml");
		// The row loses two cells, so the map holds 100 - 2 = 98 tiles.
		System.IO.File.WriteAllText(shortRow, System.IO.File.ReadAllText(System.IO.Path.Combine(maps, "TwinValleys.xml")).Replace("<mapRow>6,4,6,6,6,6,6,6,4,6</mapRow>", "<mapRow>6,4,6,6,6,6,6,6</mapRow>"));
		try
		{
			Board();
			Assert.Equal(GameFlowManager.GameState.PLAYERSETUP, GameFlowManager.Instance.CurrentGameState);
			Assert.Equal(98, GameObject.Find("TerrainHolder").transform.childCount);
			Assert.Equal(new Vector3(70f, 0f, 30f), GameObject.Find("TerrainHolder/Tile_R3_C7").transform.position);
		}
		finally
		{
			// The extra map file is removed even when an assertion fails.
			System.IO.File.Delete(shortRow);
		}
	}

}
