/*
 * Checks the battle menus on the BattleMenus scene through session commands: clicks on NGUI paths
 * under Ui, gui commands, tile picks built by Tile, and waits. Board, Tile, OnBoard, Alice and Bob
 * come from BoardGameTests by a static import. The tests read player states, monster stats, list
 * labels and layout, and the clips each panel's animation played.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static BoardGameTests;

public class BattleMenusTests
{
	const string Ui = "UI Root (2D)/Camera/Anchor/";

	static string Label(string path) { return GameObject.Find(Ui + path).GetComponent<UILabel>().text; }

	/// Both players placed on the BattleMenus scene, as BoardGameTests places them.
	static Host.Session Placed() { return BoardGameTests.Placed(Board("BattleMenus")); }

	/// Alice's turn, Ember walked next to Pebble and selected.
	static Host.Session Moved() { return BoardGameTests.Moved(Placed()); }

	[Theory]
	[InlineData("Physical", GamePlayer.PlayerState.TAKING_TURN_ATTACKING_MONSTER, 33)]
	[InlineData("Elemental", GamePlayer.PlayerState.TAKING_TURN_ATTACKING_ELEMENTAL_MONSTER, 32)]
	public void ABeastPickedFromTheListAttacksWithTheChosenTypeAndCancelGoesBack(string type, GamePlayer.PlayerState attacking, int health)
	{
		Host.Session session = Moved();
		// Beast list rows are named by number; row 1 holds the monster named Alice, and row 2
		// holds Ember.
		session.Run("click " + Ui + "BeastPanel/Tab", "click " + Ui + "BeastPanel/BeastList/1");
		Assert.Equal("Alice", Alice.SelectedMonster.Info.monsterName);
		Assert.Equal(new[] { "Ember", "Alice", "FIRERANGER", "1" }, new[] { Label("BeastPanel/BeastList/2/Name"), Label("BeastPanel/BeastList/2/Owner"), Label("BeastPanel/BeastList/2/Type"), Label("BeastPanel/BeastList/2/Level") });
		// Picking row 2, then the attack type, then Confirm selects Ember and enters the attacking
		// state for that type.
		session.Run("click " + Ui + "BeastPanel/BeastList/2", "click " + Ui + "TopPanel/" + type, "click " + Ui + "TopPanel/Confirm");
		Assert.Equal("Ember", Alice.SelectedMonster.Info.monsterName);
		Assert.Equal(attacking, Alice.PlayersState);
		// After a tile is picked, the first Cancel keeps the attacking state; only a second Cancel
		// returns Alice to commanding.
		session.Run(Tile(5, 7), "click " + Ui + "TopPanel/Cancel");
		Assert.Equal(attacking, Alice.PlayersState);
		session.Run("click " + Ui + "TopPanel/Cancel");
		Assert.Equal(GamePlayer.PlayerState.TAKING_TURN_COMMANDING_MONSTERS, Alice.PlayersState);
		session.Run("click " + Ui + "TopPanel/" + type, Tile(5, 7), "click " + Ui + "TopPanel/Confirm");
		Assert.Equal(health, OnBoard(Bob, "Pebble").Info.healthCurrent);
	}

	[Fact]
	public void TheTabsSwitchBackAndForthGreyingTheOneShownAndTheBeastListSlidesAndIsLaidOutAgain()
	{
		StringWriter output = new StringWriter();
		Host.Session session = TestHost.Start("BattleMenus", output);
		// Clicking the Defend tab greys it out, swaps the attack buttons such as Physical for
		// Items, and makes Attack clickable.
		session.Run("wait 8", "gui Accept Placement", "click " + Ui + "TopPanel/Tabs/Defend");
		Assert.True(GameObject.Find(Ui + "TopPanel/Tabs/Attack").GetComponent<UIButton>().isEnabled);
		Assert.False(GameObject.Find(Ui + "TopPanel/Tabs/Defend").GetComponent<UIButton>().isEnabled);
		Assert.Null(GameObject.Find(Ui + "TopPanel/Physical"));
		Assert.NotNull(GameObject.Find(Ui + "TopPanel/Items"));
		session.Run("click " + Ui + "TopPanel/Tabs/Defend");
		// A click on a greyed tab is not acted on: the session prints that its collider is off.
		Assert.Contains("error: the collider of " + Ui + "TopPanel/Tabs/Defend is off", output.ToString());
		session.Run("click " + Ui + "TopPanel/Tabs/Attack");
		Assert.False(GameObject.Find(Ui + "TopPanel/Tabs/Attack").GetComponent<UIButton>().isEnabled);
		Assert.NotNull(GameObject.Find(Ui + "TopPanel/Physical"));
		Assert.Null(GameObject.Find(Ui + "TopPanel/Items"));
		session.Run("click " + Ui + "TopPanel/Tabs/Defend");
		Assert.NotNull(GameObject.Find(Ui + "TopPanel/Items"));

		Animation slide = GameObject.Find(Ui + "BeastPanel").animation;
		// Tab slides the panel on and off in turn; gui Select plays no clip on this panel, so the
		// third Tab slides it on again.
		session.Run("click " + Ui + "BeastPanel/Tab", "click " + Ui + "BeastPanel/Tab", "gui Select", "click " + Ui + "BeastPanel/Tab");
		Assert.Equal(new[] { "BeastPanelSlideOn", "BeastPanelSlideOff", "BeastPanelSlideOn" }, slide.played.ToArray());
		Transform list = GameObject.Find(Ui + "BeastPanel/BeastList").transform;
		// After Select the list holds two rows, at y -30 and -90, which puts them 60 apart.
		Assert.Equal(2, list.childCount);
		Assert.Equal(-30f, list.Find("1").localPosition.y);
		Assert.Equal(-90f, list.Find("2").localPosition.y);
	}

	[Fact]
	public void TheAttackAndItemButtonsActOnlyOnAMovedMonsterOfThePlayerCommanding()
	{
		Host.Session session = Placed();
		// Bob has the turn and has moved no monster in this session, so each attack button leaves
		// him commanding.
		session.Run("wait 7");
		GamePlayer bob = GameFlowManager.Instance.CurrentGamePlayer;
		Assert.Equal("Bob", bob.PlayerName);
		foreach (string button in new[] { "Physical", "Elemental", "Conjunction" })
		{
			session.Run("click " + Ui + "TopPanel/" + button);
			Assert.Equal(GamePlayer.PlayerState.TAKING_TURN_COMMANDING_MONSTERS, bob.PlayersState);
		}
		// Row 5 selects Pebble, yet Physical and Items still do nothing, because Pebble has not
		// moved.
		session.Run("click " + Ui + "BeastPanel/Tab", "click " + Ui + "BeastPanel/BeastList/5", "click " + Ui + "TopPanel/Physical", "click " + Ui + "TopPanel/Items");
		Assert.Equal("Pebble", bob.SelectedMonster.Info.monsterName);
		Assert.Equal(GamePlayer.PlayerState.TAKING_TURN_COMMANDING_MONSTERS, bob.PlayersState);
	}

	[Fact]
	public void AMonsterThatActedCannotBePickedAgainAndAConjunctionNeedsAnAlly()
	{
		Host.Session session = Moved();
		session.Run("click " + Ui + "TopPanel/Conjunction");
		Assert.Equal(GamePlayer.PlayerState.TAKING_TURN_COMMANDING_MONSTERS, Alice.PlayersState);
		session.Run("click " + Ui + "TopPanel/Elemental", Tile(5, 7), "click " + Ui + "TopPanel/Confirm");
		Assert.Equal(32, OnBoard(Bob, "Pebble").Info.healthCurrent);
		// After Ember's attack, picking it again from the list or from the Monster1 picture leaves
		// nothing selected, and Pebble's health stays at 32.
		session.Run("click " + Ui + "BeastPanel/Tab", "click " + Ui + "BeastPanel/BeastList/2", "click " + Ui + "MonsterPictures/Monster1", "click " + Ui + "TopPanel/Physical", Tile(5, 7), "click " + Ui + "TopPanel/Confirm");
		Assert.Null(Alice.SelectedMonster);
		Assert.Equal(32, OnBoard(Bob, "Pebble").Info.healthCurrent);
	}

	[Fact]
	public void TheBeastListAndTheMonsterPicturesFollowTheTurn()
	{
		Host.Session session = Board("BattleMenus");
		session.Run("gui Accept Placement", "gui Select", Tile(5, 2), "gui Accept Placement", "gui Finish Turn");
		session.Run("gui Accept Placement", "gui Select", Tile(5, 7), "gui Accept Placement", "gui Select", "gui Accept Placement", "gui Finish Turn");
		// The player whose turn comes after the wait sees three rows in the beast list.
		session.Run("wait 7", "click " + Ui + "BeastPanel/Tab");
		Assert.Equal(3, GameObject.Find(Ui + "BeastPanel/BeastList").transform.childCount);
		// Once the turn passes to Alice, the list holds two rows with row 2 again at y -90, and
		// the pictures hold ids 1, 2 and 0 in that order.
		session.Run("gui End Turn", "wait 3");
		Assert.Equal("Alice", GameFlowManager.Instance.CurrentGamePlayer.PlayerName);
		Transform list = GameObject.Find(Ui + "BeastPanel/BeastList").transform;
		Assert.Equal(2, list.childCount);
		Assert.Equal(-90f, list.Find("2").localPosition.y);
		Assert.Equal(new[] { 1, 2, 0 }, System.Array.ConvertAll(GameBattleGUI.Instance.monsterPictures, p => p.myID));
	}

	[Fact]
	public void AnItemPickedInThePanelIsUsedOnTheSelectedMonster()
	{
		Host.Session session = Moved();
		Animation slide = GameObject.Find(Ui + "ItemsPanel").animation;
		// Item3 enters the using-items state, but no Use button appears.
		session.Run("click " + Ui + "TopPanel/Items", "click " + Ui + "ItemsPanel/Item3");
		Assert.Equal(GamePlayer.PlayerState.TAKING_TURN_USING_ITEMS, Alice.PlayersState);
		Assert.Null(GameObject.Find(Ui + "ItemsPanel/Use"));
		session.Run("click " + Ui + "ItemsPanel/Cancel");
		Assert.Equal(GamePlayer.PlayerState.TAKING_TURN_COMMANDING_MONSTERS, Alice.PlayersState);
		// Clicking Monster0 before the item does not redirect it: Item1 goes to the selected Ember
		// and raises its attackEffect to 5, leaving one item.
		session.Run("click " + Ui + "TopPanel/Items", "click " + Ui + "MonsterPictures/Monster0", "click " + Ui + "ItemsPanel/Item1", "click " + Ui + "ItemsPanel/Use");
		Assert.Equal(0, OnBoard(Alice, "Alice").Info.attackEffect);
		Assert.Equal(5, OnBoard(Alice, "Ember").Info.attackEffect);
		Assert.Single(Alice.ItemsCurrentlyHeld);
		Assert.Null(GameObject.Find(Ui + "ItemsPanel/Use"));
		// The items panel slid on and off twice, once closed by Cancel and once by Use.
		Assert.Equal(new[] { "ItemsPanelSlideOn", "ItemsPanelSlideOff", "ItemsPanelSlideOn", "ItemsPanelSlideOff" }, slide.played.ToArray());
	}

	[Fact]
	public void ConfirmCancelAndTheItemsCancelDoNothingWhileTheTurnOrderIsShown()
	{
		Host.Session session = Placed();
		// There is no current player yet while the turn order is decided, and these clicks must
		// print no exception.
		Assert.Null(GameFlowManager.Instance.CurrentGamePlayer);
		string printed = TestHost.Printed(() => session.Run("click " + Ui + "ItemsPanel/Cancel", "click " + Ui + "TopPanel/Confirm", "click " + Ui + "TopPanel/Cancel"));
		Assert.DoesNotContain("Exception", printed);
	}

	[Fact]
	public void TheItemPanelsUseAndCancelActOnlyWhileAnItemIsChosen()
	{
		Host.Session session = Moved();
		// Use after gui Cancel Item Use does not apply Item2, so Alice's healthMax is expected at
		// 30.
		session.Run("click " + Ui + "TopPanel/Items", "click " + Ui + "ItemsPanel/Item2", "gui Cancel Item Use", Tile(4, 1), "click " + Ui + "ItemsPanel/Use");
		Assert.Equal(30, OnBoard(Alice, "Alice").Info.healthMax);
		string printed = TestHost.Printed(() => session.Run(Tile(5, 6), "click " + Ui + "TopPanel/Items", "click " + Ui + "ItemsPanel/Item2", "gui Small Attack", "click " + Ui + "ItemsPanel/Use"));
		Assert.DoesNotContain("Exception", printed);
		// On Bob's turn, with no item chosen, the items Cancel leaves him moving a monster.
		session.Run("gui End Turn", "wait 3", Tile(5, 8), Tile(4, 8), "click " + Ui + "ItemsPanel/Cancel");
		Assert.Equal(GamePlayer.PlayerState.TAKING_TURN_MOVING_MONSTER, Bob.PlayersState);
	}

	[Fact]
	public void ThePausePicturesPauseAndResumeTheGame()
	{
		Host.Session session = Placed();
		// Team 2's picture pauses the game, so wait 10 still leaves the state at
		// DECIDEWHOGOESFIRST.
		string printed = TestHost.Printed(() => session.Run("click " + Ui + "PausePanel/Team2", "wait 10"));
		Assert.True(GameFlowManager.Instance.IsPaused());
		Assert.Equal(GameFlowManager.GameState.DECIDEWHOGOESFIRST, GameFlowManager.Instance.CurrentGameState);
		// Team 1's picture resumes the game and play reaches PLAYERTURNS; each pause and resume
		// prints the team and the picture index.
		printed += TestHost.Printed(() => session.Run("click " + Ui + "PausePanel/Team1", "wait 7"));
		Assert.False(GameFlowManager.Instance.IsPaused());
		Assert.Equal(GameFlowManager.GameState.PLAYERTURNS, GameFlowManager.Instance.CurrentGameState);
		Assert.Contains("Team 2 picture 1 paused the game", printed);
		Assert.Contains("Team 1 picture 0 resumed the game", printed);
	}
}
