using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	const string Cards = "click Z - 2D UI/Anchor - Bottom/Cards/", Avatar = "click UI Root/Camera/Anchor/Panel/Button - Avatar", Done = "click UI Root/Camera/Anchor/Panel/Button-Done";
	const string Menu = "click Z - View Menu/Anchor/Offset Menu/", Characters = "click Z - Menus/Anchor - Top Right/Menu Tween/Characters/", Actions = "click UI Actions/Camera/Anchor/Panel/";

	static BattleManager Board { get { return GameObject.Find("Board").GetComponent<BattleManager>(); } }

	/// <summary>Team 1 places cards A and B on (0,4) and (1,5) and its avatar on (2,5); team 2 places cards C and D on (7,5) and (8,5) and its avatar on (9,5).</summary>
	static Host.Session Placed(int a = 0, int b = 1, int c = 2, int d = 3, System.IO.StringWriter output = null)
	{
		Host.Session session = TestHost.Start("BattleModeNGUI", output);
		session.Run(Cards + a, "tap Board/box0-4", Cards + b, "tap Board/box1-5", Avatar, "tap Board/box2-5", Done,
			Cards + c, "tap Board/box7-5", Cards + d, "tap Board/box8-5", Avatar, "tap Board/box9-5", Done);
		return session;
	}

	static readonly string[] TeamTwoWaits = { Characters + "1", Actions + "Wait", Characters + "2", Actions + "Wait", "wait 2" };

	/// <summary>Team 1's cards 0 and 1 and avatar on (2,5), (1,5), (0,5), team 2's cards 2 and 3 and avatar on (7,5), (8,5), (9,5); team 1's ranger goes to (3,5), where team 2's water vanguard strikes it twice and it dies; then it is team 1's turn.</summary>
	static Host.Session RangerKilledOnThreeFive()
	{
		Host.Session session = TestHost.Start("BattleModeNGUI");
		session.Run(Cards + 0, "tap Board/box2-5", Cards + 1, "tap Board/box1-5", Avatar, "tap Board/box0-5", Done,
			Cards + 2, "tap Board/box7-5", Cards + 3, "tap Board/box8-5", Avatar, "tap Board/box9-5", Done);
		session.Run(Menu + "1", "tap Board/box3-5", "wait 4", Actions + "Wait", Menu + "0", Actions + "Wait", Menu + "2", Actions + "Wait", "wait 2");
		session.Run(Characters + "0", "tap Board/box5-5", "wait 4", "tap Board/box3-5", Actions + "Physical", "wait 3");
		session.Run(TeamTwoWaits);
		session.Run(Menu + "0", Actions + "Wait", Menu + "1", Actions + "Wait", Menu + "2", Actions + "Wait", "wait 2");
		session.Run(Characters + "0", Actions + "Attack", "tap Board/box3-5", Actions + "Physical", "wait 3");
		session.Run(TeamTwoWaits);
		return session;
	}

	static string DamageLabel(GameObject card)
	{
		return card.transform.Find("UILabel").GetComponent<UILabel>().text;
	}

	static string Colour(int column, int row)
	{
		return GameObject.Find("Board/box" + column + "-" + row).GetComponent<BoxOverlayScript>().colour;
	}

	[Fact]
	public void BothTeamsArePlacedInTheirZonesAndTheFasterTeamStarts()
	{
		Placed();
		BattleManager bm = Board;
		Assert.Equal(3, bm.numWB);
		Assert.Equal(3, bm.numEn);
		Assert.Equal(new[] { "colossus0", "Ranger1", "avatar" }, bm.weebeasts.Select(w => w.name));
		Assert.Equal(new[] { 0, 1, 2 }, bm.teamColumn.Take(3));
		Assert.Equal(new[] { 7, 8, 9 }, bm.enemyColumn.Take(3));
		Assert.Equal(new[] { 5, 5, 5 }, bm.enemyRow.Take(3));
		Assert.Equal("Vanguard_water", bm.menuWB2[3].transform.Find("UISprite").GetComponent<UISprite>().spriteName);
		// speeds 1+3+1 against 2+1+1: team 1 starts, seen from camera one
		Assert.True(bm.player);
		Assert.True(GameObject.Find("UI Popups/YourTurn") != null);
		Assert.Equal(GameObject.Find("CameraOne").transform.position, GameObject.Find("Main Camera").transform.position);
	}

	[Fact]
	public void TheFasterSecondTeamStartsSeenFromCameraTwo()
	{
		Placed(0, 3, 1, 4);
		Assert.False(Board.player);
		Assert.Equal(GameObject.Find("CameraTwo").transform.position, GameObject.Find("Main Camera").transform.position);
	}

	[Fact]
	public void ASelectedCreatureWalksToABoxOfItsReachAndCancelPutsItBack()
	{
		Host.Session session = Placed();
		session.Run(Menu + "1");
		Assert.Equal("Blue", Colour(1, 3));
		Assert.Equal("Blank", Colour(3, 4));
		session.Run("tap Board/box1-3", "wait 4");
		BattleManager bm = Board;
		Assert.Equal(1, bm.teamColumn[1]);
		Assert.Equal(3, bm.teamRow[1]);
		Assert.Equal(10, bm.weebeasts[1].transform.position.x, 1);
		Assert.Equal(30, bm.weebeasts[1].transform.position.z, 1);
		Assert.False(bm.turnbeast[1]);
		session.Run(Actions + "Cancel", "wait 2");
		Assert.Equal(1, bm.teamColumn[1]);
		Assert.Equal(5, bm.teamRow[1]);
		Assert.Equal(new Vector3(10, 14, 50), bm.weebeasts[1].transform.position);	// 10 above its box, which stands at 4
		Assert.True(bm.turnbeast[1]);
	}

	[Fact]
	public void ShowPrintsTheReachAndTheAttackRangeOfTheTiles()
	{
		System.IO.StringWriter output = new System.IO.StringWriter();
		Host.Session session = Placed(output: output);
		session.Run(Menu + "0", "show", Actions + "Attack", "show");
		string[] shows = output.ToString().Split("scene BattleModeNGUI");
		Assert.Contains("/Board/box1-3  overlay Blue", shows[shows.Length - 2]);
		Assert.Contains("/Board/box1-3  overlay Red", shows[shows.Length - 1]);
		Assert.DoesNotContain("/Board/box3-4  overlay", shows[shows.Length - 1]);
	}

	[Fact]
	public void TheAttackButtonSwitchesBetweenTheAttackAndTheMoveRange()
	{
		Host.Session session = Placed();
		session.Run(Menu + "0", Actions + "Attack");
		UILabel label = GameObject.Find("UI Actions/Camera/Anchor/Panel/Attack").GetComponentInChildren<UILabel>();
		Assert.Equal("Move", label.text);
		Assert.NotEqual("Blue", Colour(1, 3));
		session.Run(Actions + "Attack");
		Assert.Equal("Attack", label.text);
		Assert.Equal("Blue", Colour(1, 3));
	}

	/// <summary>Team 1's avatar walks to (4,5) and every unit of team 1 waits; team 2's water vanguard walks to (5,5) and aims at the avatar.</summary>
	static Host.Session Aimed()
	{
		Host.Session session = Placed();
		session.Run(Menu + "2", "tap Board/box4-5", "wait 4", Actions + "Wait", Menu + "0", Actions + "Wait", Menu + "1", Actions + "Wait",
			Characters + "0", "tap Board/box5-5", "wait 4", "tap Board/box4-5");
		return session;
	}

	[Theory]
	[InlineData("Physical", 9.12f)]	// attack 12 x class 1 x (1 - 12/50)
	[InlineData("Elemental", 15.2f)]	// elemental attack 10 x water on earth 2 x (1 - 12/50)
	public void AnAttackTakesTheDamageOfTheRulesFromTheTargetOnly(string button, float most)
	{
		Host.Session session = Aimed();
		BattleManager bm = Board;
		Assert.Equal("Red", Colour(4, 5));
		Assert.Contains(button + ": " + Mathf.Round(most * 0.8f * 100) / 100, bm.infoBox.text);
		session.Run(Actions + button, "wait 3");
		Assert.InRange(30 - bm.stats[2][5], most * 0.6f - 0.01f, most + 0.01f);
		Assert.Equal(30, bm.enemystats[2][5]);
		Assert.False(bm.turnbeast_Team2[0]);
	}

	[Fact]
	public void WhenTeamTwoHasActedTheTurnPassesAndThePotionRestoresHealthOncePerTeam()
	{
		Host.Session session = Aimed();
		BattleManager bm = Board;
		session.Run(Actions + "Physical", "wait 3", Characters + "1", Actions + "Wait", Characters + "2", Actions + "Wait");
		Assert.True(bm.player);
		Assert.Equal(new[] { true, true, true }, bm.turnbeast.Take(3));
		Assert.True(bm.stats[2][5] < 30);
		session.Run(Menu + "2", Actions + "Item", "wait 4");
		Assert.Equal(30, bm.stats[2][5]);
		Assert.False(bm.turnbeast[2]);
		bm.stats[0][5] = 5;
		session.Run(Menu + "0", Actions + "Item", "wait 4");
		Assert.Equal(5, bm.stats[0][5]);
	}

	[Fact]
	public void TwoNeighboursJoinInAConjunctionAttackAndBackLeavesItsPanel()
	{
		Host.Session session = Placed(1, 4, 5, 2);
		session.Run(Menu + "2", "tap Board/box4-5", "wait 4", Actions + "Wait", Menu + "0", Actions + "Wait", Menu + "1", Actions + "Wait",
			Characters + "0", "tap Board/box7-4", "wait 4", Actions + "Wait", Characters + "1", "tap Board/box6-5", "wait 4", "tap Board/box4-5",
			Actions + "Conjunction", "click UI Actions/Camera/Anchor/Panel Conjunction/Back");
		Assert.Null(GameObject.Find("UI Actions/Camera/Anchor/Panel/Physical"));
		BattleManager bm = Board;
		bm.stats[2][5] = 40;
		session.Run("tap Board/box4-5", Actions + "Conjunction", "click UI Actions/Camera/Anchor/Panel Conjunction/ConjunctionButton(Clone)", "wait 3");
		// water with snow on earth: chart 4 x elemental attack 12 x (1 - 12/50), no counter from the slower avatar
		Assert.InRange(40 - bm.stats[2][5], 36.48f * 0.6f - 0.01f, 36.48f + 0.01f);
		Assert.Equal(34, bm.enemystats[1][5]);
		Assert.False(bm.turnbeast_Team2[1]);
	}

	[Fact]
	public void EachDamageLabelGoesOnTheCardOfTheCreatureThatTookIt()
	{
		Host.Session session = Placed();
		session.Run(Menu + "1", "tap Board/box3-5", "wait 4", Actions + "Wait", Menu + "0", Actions + "Wait", Menu + "2", Actions + "Wait",
			Characters + "0", "tap Board/box5-5", "wait 4", "tap Board/box3-5");
		BattleManager bm = Board;
		float ranger = bm.stats[1][5], vanguard = bm.enemystats[0][5];
		session.Run(Actions + "Physical", "wait 3");	// the grass ranger reaches farther: it counters first, then takes the blow
		Assert.Equal(bm.stats[1][5] - ranger, float.Parse(DamageLabel(bm.menuWB[1])), 2);
		Assert.Equal(bm.enemystats[0][5] - vanguard, float.Parse(DamageLabel(bm.menuWB2[3])), 2);
		Assert.Equal("", DamageLabel(bm.menuWB[0]));
		session.Run(Characters + "1", Actions + "Wait", Characters + "2", Actions + "Wait");	// team 2's turn ends: its labels are cleared
		Assert.Equal("", DamageLabel(bm.menuWB2[3]));
	}

	[Fact]
	public void AfterATeamOneDeathTeamTwosDamageLabelsStayOnItsCards()
	{
		Host.Session session = RangerKilledOnThreeFive();
		session.Run(Menu + "0", Actions + "Wait", Menu + "1", Actions + "Wait", "wait 2", Characters + "0", "tap Board/box3-5", "wait 4", Actions + "Wait");
		session.Run(TeamTwoWaits);
		BattleManager bm = Board;
		float vanguard = bm.enemystats[0][5];
		session.Run(Menu + "0", Actions + "Attack", "tap Board/box3-5", Actions + "Physical", "wait 3");	// team 1's colossus strikes the vanguard
		Assert.Equal(2, bm.numWB);
		Assert.Equal(bm.enemystats[0][5] - vanguard, float.Parse(DamageLabel(bm.menuWB2[3])), 2);
		Assert.Equal("", DamageLabel(bm.menuWB2[2]));
	}

	[Fact]
	public void CreaturesThatStepAsideForAPasserByComeBackToTheirTiles()
	{
		Host.Session session = TestHost.Start("BattleModeNGUI");
		session.Run(Cards + 4, "tap Board/box1-4", Cards + 3, "tap Board/box1-5", Avatar, "tap Board/box0-5", Done,
			Cards + 2, "tap Board/box8-4", Cards + 1, "tap Board/box9-6", Avatar, "tap Board/box9-5", Done);
		string[] teamOneWaits = { Menu + "0", Actions + "Wait", Menu + "1", Actions + "Wait", Menu + "2", Actions + "Wait", "wait 2" };
		// team 2's grass ranger passes its avatar on (9,5); two turns on it passes its water vanguard on (6,4), whose tile has changed under it
		session.Run(Characters + "0", "tap Board/box6-4", "wait 4", Actions + "Wait", Characters + "1", "tap Board/box9-3", "wait 4", Actions + "Wait", Characters + "2", Actions + "Wait");
		session.Run(teamOneWaits);
		session.Run(Characters + "0", Actions + "Wait", Characters + "1", "tap Board/box6-3", "wait 4", Actions + "Wait", Characters + "2", Actions + "Wait");
		session.Run(teamOneWaits);
		session.Run(Characters + "1", "tap Board/box6-5", "wait 4");
		BattleManager bm = Board;
		Assert.Equal(new[] { 6, 6, 9 }, bm.enemyColumn.Take(3));
		for (int i = 0; i < 3; i++)
			Assert.Equal(bm.boxes[bm.enemyColumn[i]][bm.enemyRow[i]].transform.position + new Vector3(0, 10, 0), bm.enemies[i].transform.position);
	}

	/// <summary>Team 2 starts; in two turns its water vanguard crosses to (3,5), between team 1's ranger on (1,5) and avatar on (2,5) and the tile (4,5).</summary>
	static Host.Session VanguardOnThreeFive()
	{
		Host.Session session = Placed(0, 1, 2, 4);
		string[] teamTwoWaits = { Actions + "Wait", Characters + "1", Actions + "Wait", Characters + "2", Actions + "Wait", "wait 2" };
		session.Run(Characters + "0", "tap Board/box5-5", "wait 4");
		session.Run(teamTwoWaits);
		session.Run(Menu + "0", Actions + "Wait", Menu + "1", Actions + "Wait", Menu + "2", Actions + "Wait", "wait 2", Characters + "0", "tap Board/box3-5", "wait 4");
		session.Run(teamTwoWaits);
		return session;
	}

	[Fact]
	public void TheReachGoesAroundAnOccupiedTileAndATileOutOfReachIsNoMove()
	{
		Host.Session session = VanguardOnThreeFive();
		session.Run(Menu + "2");
		Assert.Equal("Blue", Colour(4, 5));	// the avatar reaches 2 tiles: 4 steps around the vanguard
		session.Run(Menu + "1", "tap Board/box4-5", "wait 4");	// the ranger reaches 3 tiles: 5 steps around
		Assert.Equal("Blank", Colour(4, 5));
		Assert.Equal(1, Board.teamColumn[1]);
	}

	[Fact]
	public void AMoveThatWalksOnTheMountainAndThenJumpsEndsOnItsTile()
	{
		Host.Session session = VanguardOnThreeFive();
		session.Run(Menu + "2", "tap Board/box4-5", "wait 6");	// the avatar walks to (2,6) on the mountain, jumps across to the water on (3,6) and goes on
		BattleManager bm = Board;
		Assert.Equal(new[] { 4, 5 }, new[] { bm.teamColumn[2], bm.teamRow[2] });
		Assert.Equal(bm.boxes[4][5].transform.position + new Vector3(0, 10, 0), bm.weebeasts[2].transform.position);
	}

	[Fact]
	public void ATargetKilledByTheBlowDoesNotCounter()
	{
		Host.Session session = Aimed();
		BattleManager bm = Board;
		bm.enemystats[0][4] = 1;	// as fast as the avatar: the blow first, then a counter if it lives
		bm.stats[2][5] = 1;
		session.Run(Actions + "Physical");
		Assert.Equal(34, bm.enemystats[0][5]);
	}

	[Fact]
	public void AnEnemyKilledByACounterIsRemovedAndTheOthersMoveUp()
	{
		Host.Session session = Aimed();
		BattleManager bm = Board;
		bm.enemystats[0][4] = 0;	// slower than the avatar: the counter comes first
		bm.enemystats[0][5] = 1;
		session.Run(Actions + "Physical", "wait 3");
		Assert.Equal(2, bm.numEn);
		Assert.Equal(new float[] { 1, 4 }, bm.enemystats.Take(2).Select(r => r[6]));
		Assert.Equal(new[] { 8, 9 }, bm.enemyColumn.Take(2));
	}

	[Fact]
	public void ARangerOnATileOfAnotherElementReachesAVisibleEnemy()
	{
		Host.Session session = Aimed();
		BattleManager bm = Board;
		session.Run(Actions + "Physical", "wait 3", Characters + "1", Actions + "Wait", Characters + "2", Actions + "Wait",
			Menu + "1", "tap Board/box2-5", "wait 4");
		Assert.Equal("Red", Colour(5, 5));	// code 12 under the grass ranger: the wider ring, 3 tiles away
		session.Run("tap Board/box5-5", Actions + "Physical", "wait 3");
		Assert.True(bm.enemystats[0][5] < 34);
	}

	[Fact]
	public void AtTheHandoverWindPushesTheTeamThatActedAndPoisonHurtsTheTeamToAct()
	{
		Host.Session session = TestHost.Start("BattleModeNGUI");
		session.Run(Cards + 0, "tap Board/box0-6", Cards + 1, "tap Board/box1-5", Avatar, "tap Board/box0-4", Done,
			Cards + 2, "tap Board/box7-5", Cards + 3, "tap Board/box8-5", Avatar, "tap Board/box9-5", Done);
		BattleManager bm = Board;
		bm.boxes_element[1][5] = 15;	// wind under team 1's ranger, its four neighbours free
		bm.boxes_element[0][5] = bm.boxes_element[2][5] = bm.boxes_element[1][4] = bm.boxes_element[1][6] = 12;
		bm.boxes_element[7][5] = 21;	// poison under team 2's water vanguard
		bm.boxes_element[8][5] = 1;	// a poison that spares the earth colossus
		session.Run(Menu + "0", Actions + "Wait", Menu + "1", Actions + "Wait", Menu + "2", Actions + "Wait", "wait 2");
		Assert.Equal(1, System.Math.Abs(bm.teamColumn[1] - 1) + System.Math.Abs(bm.teamRow[1] - 5));
		Assert.Equal(new float[] { 33.5f, 42 }, bm.enemystats.Take(2).Select(r => r[5]));
	}

	[Fact]
	public void ACreatureOnAFogTileIsHiddenUntilAnEnemyStandsNextToIt()
	{
		Host.Session session = Placed();
		BattleManager bm = Board;
		bm.boxes_element[7][5] = 19;
		session.Run(Menu + "0");
		Assert.False(bm.enemies[0].activeSelf);
		Assert.True(bm.enemies[1].activeSelf);
		bm.weebeasts[2].transform.position = new Vector3(60, 10, 50);
		session.Run(Menu + "2");
		Assert.True(bm.enemies[0].activeSelf);
	}

	[Theory]
	[InlineData(0, "0", "0-3 0-5 1-3 1-4")]	// the colossus at (0,4): its 3x3 square, less the board's edge and the ranger on (1,5)
	[InlineData(0, "2", "0-5 2-3 2-4 2-6 2-7 3-5 4-5")]	// the avatar at (2,5): a plus two tiles long, less the ranger
	public void EachClassReachesItsShape(int card, string menu, string blue)
	{
		Host.Session session = Placed(card, 1, 0, 0);
		foreach (int[] column in Board.boxes_element) for (int j = 0; j < 10; j++) column[j] = 12;
		session.Run(Menu + menu);
		string reached = "";
		for (int i = 0; i < 10; i++) for (int j = 0; j < 10; j++) if (Colour(i, j) == "Blue") reached += i + "-" + j + " ";
		Assert.Equal(blue, reached.Trim());
	}

	[Fact]
	public void TheDeathOfAnAvatarLoadsGameOver()
	{
		Host.Session session = Aimed();
		Board.stats[2][5] = 1;
		session.Run(Actions + "Physical", "wait 3");
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(true, 1, 4, "1-4 2-4 1-3", "0-4 1-5")]	// team 1's water vanguard: the free tiles of a plus turn to water (code 9)
	[InlineData(false, 9, 4, "", "9-3 9-4 8-3 8-4 8-5")]	// team 2's fire colossus at the edge: a 3x3 cut by the board, tiles hurt by 0.25, none broken
	[InlineData(false, 9, 4, "9-3", "9-4 8-4 9-5", 2)]	// team 2's water vanguard on (8,5), at the edge: a plus cut by the board
	public void ATerrainAttackHurtsTheTilesOfItsShapeAndUsesTheTurn(bool teamOne, int column, int row, string broken, string kept, int card = 0)
	{
		Host.Session session = teamOne ? Placed(2, 1, 0, 3) : Placed(3, 5, 4, card);
		BattleManager bm = Board;
		int[][] before = bm.boxes_element.Select(c => (int[])c.Clone()).ToArray();
		string printed = TestHost.Printed(() => session.Run(teamOne ? Menu + "0" : Characters + "1", Actions + "Terrain", "tap Board/box" + column + "-" + row, "wait 4"));
		foreach (string tile in broken.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
			Assert.Equal(9, bm.boxes_element[tile[0] - '0'][tile[2] - '0']);
		foreach (string tile in kept.Split(' '))
			Assert.Equal(before[tile[0] - '0'][tile[2] - '0'], bm.boxes_element[tile[0] - '0'][tile[2] - '0']);
		Assert.False(teamOne ? bm.turnbeast[0] : bm.turnbeast_Team2[1]);
		Assert.DoesNotContain("Exception", printed);
	}

	[Fact]
	public void TheCameraButtonSwitchesBetweenTheTeamsViewAndOrbitingTheBoard()
	{
		Host.Session session = Placed();
		Transform cam = GameObject.Find("Main Camera").transform;
		session.Run("drag 90 0");
		Assert.Equal(new Vector3(-42, 95, 45), cam.position);
		session.Run("click Z - Menus/Anchor - Top Right/Menu Tween/Button Camera", "drag 90 0");
		Assert.Equal(132, cam.position.z, 1);
		Assert.Equal(45, cam.position.x, 1);
		session.Run("click Z - Menus/Anchor - Top Right/Menu Tween/Button Camera");
		Assert.Equal(new Vector3(-42, 95, 45), cam.position);
	}

	[Fact]
	public void OnlyTheWoodTileOfCodeSevenIsLoweredWhenTheBoardIsBuilt()
	{
		TestHost.Start("BattleModeNGUI");
		Assert.Equal(-2, GameObject.Find("Board/box7-3").transform.position.y);	// squares[6]
		Assert.Equal(0.1f, GameObject.Find("Board/box4-3").transform.position.y, 3);	// wood, code 8
	}

	[Fact]
	public void AnAvatarDoesNotReachPastABlockingTile()
	{
		Host.Session session = TestHost.Start("BattleModeNGUI");
		session.Run(Cards + 0, "tap Board/box0-4", Cards + 1, "tap Board/box1-5", Avatar, "tap Board/box0-6", Done,
			Cards + 2, "tap Board/box8-5", Cards + 3, "tap Board/box9-4", Avatar, "tap Board/box9-6", Done);
		// codes 17 on (0,7) and (0,8), codes 11 on (9,7) and (9,8): a blocking tile at the end of the cross, another before it
		session.Run(Menu + "2");
		Assert.Equal("Blue", Colour(0, 7));
		Assert.Equal("Blank", Colour(0, 8));
		session.Run(Actions + "Wait", Menu + "0", Actions + "Wait", Menu + "1", Actions + "Wait", "wait 2", Characters + "2");
		Assert.Equal("Blue", Colour(9, 7));
		Assert.Equal("Blank", Colour(9, 8));
	}

	[Fact]
	public void TeamOnesTerrainAttacksOnTheLastRowStayOnTheBoard()
	{
		Host.Session session = TestHost.Start("BattleModeNGUI");
		session.Run(Cards + 0, "tap Board/box0-6", Cards + 5, "tap Board/box1-6", Avatar, "tap Board/box0-4", Done,
			Cards + 3, "tap Board/box8-5", Cards + 3, "tap Board/box9-4", Avatar, "tap Board/box9-6", Done);
		string[] teamTwoWaits = { Characters + "0", Actions + "Wait", Characters + "1", Actions + "Wait", Characters + "2", Actions + "Wait", "wait 2" };
		// the fire colossus steps onto the icicle on (0,7) and the snow vanguard onto (1,7)
		session.Run(Menu + "0", "tap Board/box0-7", "wait 4", Actions + "Wait", Menu + "1", "tap Board/box1-7", "wait 4", Actions + "Wait", Menu + "2", Actions + "Wait", "wait 2");
		session.Run(teamTwoWaits);
		BattleManager bm = Board;
		string printed = TestHost.Printed(() => session.Run(Menu + "1", Actions + "Terrain", "tap Board/box1-9", "wait 4"));	// the vanguard's plus
		Assert.DoesNotContain("Exception", printed);
		Assert.False(bm.turnbeast[1]);
		session.Run(Menu + "0", "tap Board/box0-8", "wait 4", Actions + "Wait", Menu + "2", Actions + "Wait", "wait 2");
		session.Run(teamTwoWaits);
		printed = TestHost.Printed(() => session.Run(Menu + "0", Actions + "Terrain", "tap Board/box0-9", "wait 4"));	// the colossus's 3x3
		Assert.DoesNotContain("Exception", printed);
		Assert.False(bm.turnbeast[0]);
	}

	[Theory]
	[InlineData("Physical")]
	[InlineData("Elemental")]
	public void ARangerCountersAndShowsItsCounterOnlyFromTwoTilesAway(string button)
	{
		// team 1: a vanguard, a ranger on (1,5) and the avatar; team 2: a ranger on (7,5), a colossus and the avatar; on mountain (code 12) a ranger also aims three tiles away
		Host.Session session = Placed(2, 1, 4, 0);
		BattleManager bm = Board;
		foreach (int[] column in bm.boxes_element) for (int j = 0; j < 10; j++) column[j] = 12;
		session.Run(Menu + "1", "tap Board/box4-5", "wait 4", "tap Board/box7-5", Actions + button, "wait 3", Menu + "0", Actions + "Wait", Menu + "2", Actions + "Wait", "wait 2");
		Assert.Equal(28, bm.stats[1][5]);	// team 1's ranger struck from three columns below: no counter
		session.Run(Characters + "0", "tap Board/box7-2", "wait 4", Actions + "Wait", Characters + "1", Actions + "Wait", Characters + "2", Actions + "Wait", "wait 2",
			Menu + "0", Actions + "Wait", Menu + "1", Actions + "Wait", Menu + "2", Actions + "Wait", "wait 2", Characters + "0", "tap Board/box6-2", "wait 4", "tap Board/box4-5");
		Assert.Contains(button + ": " + (button == "Physical" ? "6.4" : "3.84") + " / ***", bm.infoBox.text);	// team 2's ranger aims from three rows below
		float ranger = bm.enemystats[0][5];
		session.Run(Actions + button, "wait 3");
		Assert.True(bm.stats[1][5] < 28);
		Assert.Equal(ranger, bm.enemystats[0][5]);
		session.Run(Characters + "1", Actions + "Wait", Characters + "2", Actions + "Wait", "wait 2", Menu + "1", Actions + "Attack", "tap Board/box6-2");
		Assert.Contains("Physical: 6.4 / ***", bm.infoBox.text);	// team 1's ranger aims at it, three rows above
	}

	[Fact]
	public void AfterATeamOneDeathTheFreedSlotIsClearedAndTheCreatureNowInTheSlotDrinksThePotionAsItself()
	{
		Host.Session session = RangerKilledOnThreeFive();
		BattleManager bm = Board;
		Assert.Equal(2, bm.numWB);
		Assert.Equal(new[] { 0, 0 }, new[] { bm.teamColumn[2], bm.teamRow[2] });	// the freed slot, not the avatar's tile
		Assert.False(bm.turnbeast[2]);
		bm.stats[1][5] = 5;
		session.Run(Menu + "1", Actions + "Item", "wait 4");	// the avatar, now in slot 1, drinks the potion
		Assert.Equal(new float[] { 4, 30 }, new[] { bm.stats[1][6], bm.stats[1][5] });
		Assert.Contains("Potion", bm.weebeasts[1].GetComponentInChildren<Animation>().played);	// on the avatar's model
	}

	[Fact]
	public void AfterATeamOneDeathTeamTwosConjunctionOffersItsNeighbourOnly()
	{
		Host.Session session = Placed(4, 1, 2, 5);
		BattleManager bm = Board;
		// team 1's grass ranger goes to (3,5); team 2's water vanguard strikes it there and it dies
		session.Run(Menu + "1", "tap Board/box3-5", "wait 4", Actions + "Wait", Menu + "0", Actions + "Wait", Menu + "2", Actions + "Wait", "wait 2");
		bm.stats[1][5] = 1;
		session.Run(Characters + "0", "tap Board/box5-5", "wait 4", "tap Board/box3-5", Actions + "Physical", "wait 3");
		Assert.Equal(2, bm.numWB);
		// team 2's snow vanguard comes next to the water vanguard on (5,5) in two turns, and team 1's avatar to (4,5)
		session.Run(Characters + "1", "tap Board/box7-5", "wait 4", Actions + "Wait", Characters + "2", Actions + "Wait", "wait 2");
		session.Run(Menu + "1", "tap Board/box4-5", "wait 4", Actions + "Wait", Menu + "0", Actions + "Wait", "wait 2");
		session.Run(Characters + "1", "tap Board/box6-5", "wait 4", Actions + "Wait");
		session.Run(Characters + "0", Actions + "Attack", "tap Board/box4-5", Actions + "Conjunction");
		Assert.Equal(new[] { 1 }, GameObject.Find("UI Actions/Camera/Anchor/Panel Conjunction").GetComponentsInChildren<conjuctionFriendButton>().Select(b => b.id));
	}
}
