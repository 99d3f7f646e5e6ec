/*
 * Checks BattleManager's damage, terrain and attack-shape rules by calling its methods through
 * reflection on the live "Board" object, with no clicks. Call loads the battle scene only when it
 * is not current or has no board, so tests reuse one scene and its state. Row gives every unit the
 * same attack and defence, so each estimate depends only on class or element. The shape and
 * conjunction tests first clear the reach with noReach and set the selected unit before calling.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BattleRuleTests
{
	static object Call(string method, params object[] args)
	{
		if (Application.loadedLevelName != "BattleModeNGUI" || GameObject.Find("Board") == null) TestHost.Start("BattleModeNGUI");
		BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();
		// The Instance, NonPublic and Public flags let private methods be found as well; the boxed
		// result is cast by each caller.
		return typeof(BattleManager).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(bm, args);
	}

	/// <summary>A stats row: attack 10, defence 0, elemental attack 10, elemental defence 0, level 5, of that class and element.</summary>
	static float[][] Row(int kind, int element)
	{
		// Index 6 holds the class and index 7 the element, the only values the tests vary; the
		// outer array holds a single unit.
		return new float[][] { new float[] { 10, 0, 10, 0, 1, 30, kind, element, 5 } };
	}

	[Theory]
	[InlineData(1, 3, 16f)]	// the colossus beats the vanguard
	[InlineData(1, 2, 4f)]
	[InlineData(4, 1, 8f)]	// the avatar has no advantage
	public void PhysicalDamageFollowsTheClassCycle(int striker, int defender, float estimate)
	{
		// The neutral pairing gives 8; an advantage doubles it to 16 and a disadvantage halves it
		// to 4. Both zeros index row 0, the only row Row builds.
		Assert.Equal(estimate, (float)Call("physical_damage_estimate", Row(striker, 1), Row(defender, 1), 0, 0));
	}

	[Theory]
	[InlineData(3, 1, 16f)]	// water on fire
	[InlineData(1, 3, 4f)]	// fire on water
	[InlineData(1, 5, 8f)]
	[InlineData(7, 2, 16f)]
	[InlineData(7, 7, 4f)]
	public void ElementalDamageFollowsTheElementTable(int striker, int defender, float estimate)
	{
		Assert.Equal(estimate, (float)Call("elemental_damage_estimate", Row(1, striker), Row(1, defender), 0, 0));
	}

	[Fact]
	public void DefenceAgainstTheLevelLowersTheDamage()
	{
		float[][] defender = Row(1, 1);
		// Defence 25 against level 5 halves the neutral 8 to 4.
		defender[0][1] = 25;
		Assert.Equal(4f, (float)Call("physical_damage_estimate", Row(1, 1), defender, 0, 0));
	}

	[Theory]
	[InlineData(2, true)]
	[InlineData(1, false)]
	[InlineData(12, false)]
	public void BlockingTerrainCodes(int code, bool blocking)
	{
		Assert.Equal(blocking, (bool)Call("blockedbox", code));
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(3, 1)]
	[InlineData(4, 2)]
	[InlineData(12, 4)]
	[InlineData(21, 7)]
	public void TerrainFamiliesGroupThreeCodes(int code, int family)
	{
		// The cases match (code + 2) / 3: code 12 gives 14 / 3 = 4 and code 21 gives 23 / 3 = 7.
		Assert.Equal(family, (int)Call("simplify_element", code));
	}

	[Theory]
	[InlineData("colossus_standard_attack", 9, "3-3 5-5 4-4", "6-4 4-2")]	// the 3x3 block
	[InlineData("ranger_standard_attack", 16, "2-2 6-4 4-6", "5-5 7-4")]	// the ring two tiles away
	[InlineData("increase_ranger_attack", 40, "1-1 7-4 6-6", "5-4 8-4")]	// the rings two and three tiles away
	[InlineData("vanguard_standard_attack", 13, "5-5 2-4 4-6", "6-5 4-7")]	// the 3x3 block and a tile two away in each line
	[InlineData("limit_vanguard_attack", 13, "5-5 2-4 4-6", "6-5 4-7")]
	public void AttackShapesPerClass(string shape, int count, string inside, string outside)
	{
		// Clearing the grid first keeps marks left by an earlier case out of the count.
		Call("noReach");
		BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();
		bm.teamColumn[0] = bm.teamRow[0] = 4;
		bm.selected_Beast_Number = 0;
		Call(shape, true);
		int[][] el = (int[][])typeof(BattleManager).GetField("boxes_el", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bm);
		Assert.Equal(count, el.Sum(c => c.Count(e => e == 2)));
		// Each tile is written "column-row", so character 0 is the column and character 2 the row;
		// only single-digit coordinates work.
		foreach (string tile in (inside + " " + outside).Split(' '))
			Assert.Equal(inside.Contains(tile), el[tile[0] - '0'][tile[2] - '0'] == 2);
	}

	[Theory]
	[InlineData(3, 6, 4, 4f)]	// water with snow on earth
	[InlineData(4, 2, 5, 4f)]	// earth with grass on wind
	[InlineData(1, 1, 1, 0.625f)]
	public void AConjunctionFollowsTheChartOfItsTwoElements(int lead, int friend, int defender, float chart)
	{
		Call("noReach");
		BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();
		bm.selected_Beast_Number = 0;
		// The target field is set to 0 so that it points at the only defender row.
		typeof(BattleManager).GetField("target", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(bm, 0);
		float[][] striker = { Row(1, lead)[0], Row(1, friend)[0] };
		// The accepted damage runs from 6 to 10 times the chart value, so chart 4 allows 24 to 40;
		// the 0.01 margins absorb float rounding.
		Assert.InRange((float)Call("conjunction_damage", striker, Row(1, defender), 1), chart * 6 - 0.01f, chart * 10 + 0.01f);
	}

}
