/*
 * Runs the sample scenes (waypoint camera, UI camera drag, LOD grid, animation tester, tweens, fog
 * of war) and checks positions, clips and counts after stepping frames or sending input commands.
 * Loops that step one frame at a time keep running maximums and minimums, so the motion only has
 * to reach a value at some point during the run.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SamplesTests
{
	[Fact]
	public void TheFlyCamReachesEachWaypointInTurn()
	{
		Host.Session session = TestHost.Start("Waypoints");
		Transform camera = GameObject.Find("Main Camera").transform;
		int reached = 0;
		for (int frame = 0; frame < 3000 && reached < 4; frame++)
		{
			session.Frames(1);
			// A waypoint counts as reached within 12 units. The index wraps with the modulo, but
			// the loop stops at four, so all four waypoints must be reached once each, in order,
			// within 3000 frames.
			if ((camera.position - WaypointCam.waypoints[reached % WaypointCam.waypoints.Length].position).magnitude < 12f) reached++;
		}
		Assert.Equal(4, WaypointCam.waypoints.Length);
		Assert.Equal(4, reached);
	}

	[Fact]
	public void TheUICameraMovesWithDragAndScroll()
	{
		Host.Session session = TestHost.Start("DragCamera");
		Transform camera = GameObject.Find("UI Root (2D)/Camera").transform;
		session.Run("drag 30 -20 UI Root (2D)/Camera/Anchor/Panel/Map");
		// A drag of (30, -20) moves the camera by the opposite amount. One scroll step then adds
		// 10 to both x and y, giving (-20, 30).
		Assert.Equal(new Vector3(-30f, 20f, 0f), camera.localPosition);
		session.Run("scroll 1 UI Root (2D)/Camera/Anchor/Panel/Map");
		Assert.Equal(new Vector3(-20f, 30f, 0f), camera.localPosition);
	}

	[Fact]
	public void TheLODGridIsLaidOutAndWASDMoveTheCameraOverIt()
	{
		Host.Session session = TestHost.Start("LODGrid");
		Assert.Equal(9, System.Array.FindAll(Object.FindObjectsOfType(typeof(GameObject)), o => o.name == "Model(Clone)").Length);
		Assert.NotNull(System.Array.Find(Object.FindObjectsOfType(typeof(GameObject)), o => o.name == "Model(Clone)" && ((GameObject)o).transform.position == new Vector3(-4f, 0f, -4f)));
		Transform camera = Camera.main.transform;
		session.Run("key A", "key A", "key W");
		Assert.Equal(new Vector3(8f, 5f, 3f), camera.position);
		session.Run("key D", "key S");
		Assert.Equal(new Vector3(3f, 5f, 8f), camera.position);
	}

	[Theory]
	[InlineData("Keypad0", "Idle", WrapMode.Loop)]
	[InlineData("Keypad3", "Physical", WrapMode.Once)]
	[InlineData("Keypad9", "Idle", WrapMode.Loop)]
	public void EachKeypadKeyPlaysItsClip(string key, string clip, WrapMode mode)
	{
		Host.Session session = TestHost.Start("AnimationTester");
		session.Run("key " + key);
		Animation animation = GameObject.Find("Character").animation;
		Assert.Equal(clip, animation.current);
		Assert.Equal(mode, animation.wrapMode);
	}

	[Fact]
	public void TheTweenSamplesMoveAndTurnBackAndForth()
	{
		StringWriter output = new StringWriter();
		Host.Session session = TestHost.Start("TweenSamples", output);
		Transform move = GameObject.Find("Move Cube").transform;
		Transform rotate = GameObject.Find("Rotate Cube").transform;
		float farthest = 0f, turned = 0f, back = 2f;
		for (int frame = 0; frame < 120; frame++)
		{
			session.Frames(1);
			farthest = System.Math.Max(farthest, move.position.x);
			// Angles of 180 or more count as 0, so an eulerAngles value that wraps to near 360 is
			// not taken as a large turn.
			turned = System.Math.Max(turned, rotate.eulerAngles.x < 180f ? rotate.eulerAngles.x : 0f);
			// The smallest x is only tracked once the cube has come within 0.01 of 2, so it
			// measures how far the cube comes back.
			if (farthest > 1.99f) back = System.Math.Min(back, move.position.x);
		}
		Assert.InRange(farthest, 1.99f, 2.001f);
		Assert.InRange(turned, 85f, 90.5f);
		Assert.InRange(back, 0f, 0.01f);
		// The show command prints the scene to the StringWriter given to Start, so the output can
		// be searched for the GUI button and the cube's current rotation.
		session.Run("show");
		Assert.Contains("gui button: http://itween.pixelplacement.com", output.ToString());
		Assert.Contains("/Rotate Cube  rotation " + rotate.eulerAngles, output.ToString());
	}

	[Fact]
	public void TheFogShowsAndHidesAndEventSyncRaisesOnce()
	{
		Host.Session session = TestHost.Start("FogOfWar");
		FogOfWarController fog = GameObject.Find("Tile").GetComponent<FogOfWarController>();
		fog.setFogOfWar(false);
		Assert.Null(GameObject.Find("Tile/FX_Fog_of_War_1"));
		fog.setFogOfWar(true);
		Assert.NotNull(GameObject.Find("Tile/FX_Fog_of_War_1"));
		int raised = 0;
		// The handler is attached only after the scene has started. Three frames must then raise
		// the event exactly three times, once per frame.
		EventSync.OnReceivedMonsters += () => raised++;
		session.Frames(3);
		Assert.Equal(3, raised);
	}

	[Fact]
	public void AMonsterNameIsAFirstNameAndASurname()
	{
		string[] name = UtilityFunctions.GenerateMonsterName().Split(' ');
		Assert.Equal(2, name.Length);
		Assert.Contains(name[0], new[] { "Aldric", "Bram", "Corvin", "Dunstan", "Elric", "Fenwick", "Garrow", "Hollis", "Ivo" });
		Assert.Contains(name[1], new[] { "Ashgrove", "Blackmere", "Coldwell", "Duskmoor" });
	}
}
