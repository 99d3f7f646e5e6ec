/*
 * Tests the SandBoxMode board editor and the sandbox level list: building boards by size, painting
 * boxes through the selection wheel, saving to and loading from PlayerPrefs slots, Back navigation
 * and the AspectFix screen adjustment. PaintedBoard builds a fully painted 10x10 board, and
 * SavedBoard then stores it, so the save and load tests start from the same known board. A button
 * counts as shown when GameObject.Find reaches it under the panel path.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SandboxTests
{
	const string Panel = "UI Root (2D)/Camera/Anchor/Panel/";

	static bool Shown(string button) { return GameObject.Find(Panel + button) != null; }

	static Material Paint(string box) { return GameObject.Find("/Board/" + box).renderer.material; }

	/// <summary>A 10x10 board painted Icicle, with box 2-3 IceBeam and the name typed; the wheel rests on the ice family.</summary>
	static Host.Session PaintedBoard()
	{
		Host.Session session = TestHost.Start("SandBoxMode");
		// The one second wait lets the board finish building before Icicle is chosen.
		session.Run("click " + Panel + "SmallBoard", "wait 1", "click " + Panel + "Icicle");
		for (int i = 0; i < 10; i++)
			for (int j = 0; j < 10; j++)
			{
				// Checked before each tap, so Save stays hidden through the first 99 taps; the
				// save test then expects it after the 100th.
				Assert.False(Shown("Save"));
				session.Run("tap Board/" + i + "-" + j);
			}
		session.Run("click " + Panel + "IceBeam", "tap Board/2-3", "type " + Panel + "BoardName Frozen Lake");
		return session;
	}

	static Host.Session SavedBoard()
	{
		Host.Session session = PaintedBoard();
		session.Run("click " + Panel + "Save", "click " + Panel + "LoadingBoards/SaveButton(Clone)");
		return session;
	}

	[Theory]
	[InlineData("SmallBoard", 10)]
	[InlineData("MediumBoard", 15)]
	[InlineData("LargeBoard", 20)]
	public void ASizeButtonBuildsASquareBoardOfNamedBoxes(string button, int size)
	{
		TestHost.Start("SandBoxMode").Run("click " + Panel + button);
		Assert.Equal(size * size, GameObject.Find("/Board").transform.childCount);
		// Boxes are named row-column counting from 0, so the last box of a 10-wide board is 9-9.
		// The size buttons disappear once one of them is used.
		Assert.NotNull(GameObject.Find("/Board/" + (size - 1) + "-" + (size - 1)));
		Assert.False(Shown("SmallBoard"));
	}

	[Theory]
	[InlineData("0 0", "Icicle IceBeam Blizzard")]
	[InlineData("919 0", "Bonfire Flamethrower ScorchedEarth")]
	[InlineData("752 0", "GrassFields Overgrowth Swamp")]
	[InlineData("569 0", "Puddles River Lake")]
	[InlineData("402 0", "Stalagmites RaiseEarth Earthquake")]
	[InlineData("0 -60.3", "Stalagmites RaiseEarth Earthquake")]
	[InlineData("206 0", "Whirlwind Gust Hurricane")]
	[InlineData("1086 0", "Vortex LifeLeechPlants FogOfWar")]
	public void TheWheelTurnedByADragShowsOneFamilyWhoseButtonsPaintTheirElement(string drag, string family)
	{
		Host.Session session = TestHost.Start("SandBoxMode");
		session.Run("click " + Panel + "SmallBoard", "wait 1", "drag " + drag, "wait 1");
		string[] buttons = family.Split(' ');
		// After the drag, exactly three active panel children must have a first MonoBehaviour
		// whose type name ends in Button, which is one wheel family. Each of them then paints box
		// 4-4 with a material of its own name. A drag of 402 across and a drag of 60.3 down both
		// land on the earth family.
		Assert.Equal(3, GameObject.Find(Panel).transform.Cast<Transform>().Count(t => t.gameObject.activeSelf && t.GetComponent<MonoBehaviour>() != null && t.GetComponent<MonoBehaviour>().GetType().Name.EndsWith("Button")));
		foreach (string button in buttons)
		{
			session.Run("click " + Panel + button, "tap Board/4-4");
			Assert.Equal(button, Paint("4-4").name);
		}
	}

	[Fact]
	public void SaveShowsOnlyOnceEveryBoxIsPainted()
	{
		PaintedBoard();
		Assert.True(Shown("Save"));
		Assert.Equal("IceBeam", Paint("2-3").name);
		Assert.Equal("Icicle", Paint("9-9").name);
	}

	[Fact]
	public void DoneStoresTheBoardInItsSlotAndShowsItAgain()
	{
		// The #3 suffix picks the third save button, and the board goes into slot 2. That means
		// the keys columns2, rows2 and terrain2, and the third entry of the five-entry name array.
		PaintedBoard().Run("click " + Panel + "Save", "click " + Panel + "LoadingBoards/SaveButton(Clone)#3");
		Assert.Equal(10, PlayerPrefs.GetInt("columns2"));
		Assert.Equal(10, PlayerPrefs.GetInt("rows2"));
		int[] terrain = PlayerPrefsX.GetIntArray("terrain2");
		Assert.Equal(100, terrain.Length);
		// Terrain is stored row by row, so box 2-3 sits at 2*10+3 = 23 and holds IceBeam's code
		// 17. The last box, 9-9, sits at 99 and holds Icicle's code 16.
		Assert.Equal(17, terrain[2 * 10 + 3]);
		Assert.Equal(16, terrain[99]);
		Assert.Equal(new[] { "New", "New", "Frozen Lake", "New", "New" }, PlayerPrefsX.GetStringArray("name"));
		Assert.Equal(100, GameObject.Find("/Board").transform.Cast<Transform>().Count(t => t.gameObject.activeInHierarchy));
	}

	[Fact]
	public void LoadBoardRebuildsASavedBoardWithItsNameAfterARestart()
	{
		SavedBoard();
		// Reloading PlayerPrefs and opening a fresh Session make the load path read only what was
		// persisted, not objects left over from the earlier scene.
		PlayerPrefs.Reload();
		Host.Session session = new Host.Session("SandBoxMode", new StringWriter());
		session.Run("click " + Panel + "Load");
		Assert.Equal("Frozen Lake", GameObject.Find(Panel + "LoadingBoards/LoadButton(Clone)/Label").GetComponent<UILabel>().text);
		session.Run("click " + Panel + "LoadingBoards/LoadButton(Clone)", "wait 1");
		Assert.Equal(100, GameObject.Find("/Board").transform.childCount);
		Assert.Equal("IceBeam", Paint("2-3").name);
		Assert.Equal("Icicle", Paint("0-0").name);
		Assert.Equal("Frozen Lake", GameObject.Find(Panel + "BoardName").GetComponent<UIInput>().text);
	}

	[Fact]
	public void WithNothingSavedTheLoadListOpensEmptyAndBackLeavesIt()
	{
		Host.Session session = TestHost.Start("SandBoxMode");
		session.Run("click " + Panel + "Load");
		Assert.True(Shown("LoadingBoards"));
		Assert.Null(GameObject.Find(Panel + "LoadingBoards/LoadButton(Clone)"));
		session.Run("click Back Wheel");
		Assert.True(Shown("SmallBoard"));
		Assert.False(Shown("LoadingBoards"));
	}

	[Fact]
	public void BackGoesFromTheBoardToTheSizesAndThenToMainMenu()
	{
		Host.Session session = TestHost.Start("SandBoxMode");
		session.Run("click " + Panel + "MediumBoard", "wait 1", "click Back Wheel");
		// Back from a built board removes its boxes and the wheel and shows the size buttons
		// again. A second Back leaves for MainMenu.
		Assert.Equal(0, GameObject.Find("/Board").transform.childCount);
		Assert.True(Shown("SmallBoard"));
		Assert.False(Shown("Blizzard"));
		Assert.Null(GameObject.Find("Selection Wheel"));
		session.Run("click Back Wheel");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheLevelPicturesAreLaidOutAndTheLoadButtonOpensTheEditor()
	{
		Host.Session session = TestHost.Start("SandboxLevels");
		Transform[] pictures = GameObject.Find("UI Root (2D)/Camera/Anchor/SandboxPanel/Levels").transform.Cast<Transform>().ToArray();
		Assert.Equal(new[] { "Super Level", "Shit Level", "Woo Level", "FireDome", "WaterSpalss", "Lvel Name", "Level Level", "Space LEvel", "Final Level" }, pictures.Select(t => t.name));
		// Each of the nine pictures must have its own local position.
		Assert.Equal(9, pictures.Select(t => t.localPosition).Distinct().Count());
		string printed = TestHost.Printed(() => session.Run("click UI Root (2D)/Camera/Anchor/SandboxPanel/Levels/FireDome", "click UI Root (2D)/Camera/Anchor/SandboxPanel/SandboxLoadButton"));
		Assert.Contains("Load this level:FireDome", printed);
		Assert.Equal("SandBoxMode", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(960, 0.1f)]
	[InlineData(1024, 0f)]
	public void AspectFixMovesTheButtonsOnlyOn960Or480WideScreens(int width, float moved)
	{
		// GAME_SCREEN sets the screen size for this Start only. It is cleared in finally so that
		// later tests get the default screen even if Start throws.
		Environment.SetEnvironmentVariable("GAME_SCREEN", width + "x640");
		try
		{
			TestHost.Start("SandBoxMode");
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_SCREEN", null);
		}
		// At 960 wide, Load ends at x 0.1, Back Wheel at x -0.16, and AspectFix is no longer on UI
		// Root. At 1024 nothing moves and the component stays.
		Assert.Equal(moved, GameObject.Find(Panel + "Load").transform.position.x, 3);
		Assert.Equal(-moved * 1.6f, GameObject.Find("Back Wheel").transform.position.x, 3);
		Assert.Equal(moved == 0f, GameObject.Find("UI Root (2D)").GetComponent<AspectFix>() != null);
	}
}
