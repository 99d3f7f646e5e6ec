// Scene setups for the scripts that a scene uses on its own: the waypoint fly-through, the UI drag camera, the LOD grid, the animation tester, the tween samples and the fog of war.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>A camera with FlyCam flying through the children of "Waypoints".</summary>
		public static void Waypoints()
		{
			GameObject path = Obj("Waypoints");
			Add<WaypointCam>(path);
			Obj("Waypoints/Point1").transform.position = new Vector3(0f, 0f, 40f);
			Obj("Waypoints/Point2").transform.position = new Vector3(40f, 0f, 40f);
			Obj("Waypoints/Point3").transform.position = new Vector3(40f, 0f, 0f);
			Camera camera = MainCamera("Main Camera");
			camera.transform.position = new Vector3(0f, 0f, -10f);
			Add<FlyCam>(camera.gameObject, f => f.rotateSpeed = 5f);
		}

		/// <summary>A UI button that forwards NGUI's press, drag and scroll to the draggable camera tagged "CameraGUI".</summary>
		public static void DragCamera()
		{
			GameObject uiCamera = Obj("UI Root (2D)/Camera");
			uiCamera.tag = "CameraGUI";
			Add<Camera>(uiCamera);
			Add<UIDraggableCamera>(uiCamera, d => d.scrollWheelFactor = 10f);
			Add<UIDragCamera_TinyKingdoms>(Obj("UI Root (2D)/Camera/Anchor/Panel/Map"));
		}

		/// <summary>testLOD with a 3 by 3 grid, 2 apart, on the camera that looks at the grid.</summary>
		public static void LODGrid()
		{
			Camera camera = MainCamera("Main Camera");
			camera.transform.position = new Vector3(-2f, 5f, 8f);
			camera.transform.LookAt(new Vector3(-2f, 0f, -2f));
			GameObject model = Asset("LOD/Model", "Model");
			Add<testLOD>(camera.gameObject, t =>
			{
				t.model = model;
				t.num = 3;
				t.spacing = 2;
			});
		}

		/// <summary>AnimationsTester on a character with an Animation, one clip per keypad key.</summary>
		public static void AnimationTester()
		{
			MainCamera("Main Camera");
			GameObject character = Obj("Character");
			Add<Animation>(character);
			Add<AnimationsTester>(character, a =>
			{
				a.animations = new string[] { "Idle", "Walk", "Run", "Physical", "Elemental", "Conjunction", "Potion", "Damage", "Faint" };
				a.mode = new WrapMode[] { WrapMode.Loop, WrapMode.Loop, WrapMode.Loop, WrapMode.Once, WrapMode.Once, WrapMode.Once, WrapMode.Once, WrapMode.Once, WrapMode.Once };
			});
		}

		/// <summary>The tween samples: a cube that MoveSample moves, one that RotateSample turns, and SampleInfo's text.</summary>
		public static void TweenSamples()
		{
			MainCamera("Main Camera");
			Add<MoveSample>(Obj("Move Cube"));
			Add<RotateSample>(Obj("Rotate Cube"));
			Add<SampleInfo>(Obj("Info"));
		}

		/// <summary>A tile with FogOfWarController and its fog child.</summary>
		public static void FogOfWar()
		{
			MainCamera("Main Camera");
			Add<FogOfWarController>(Obj("Tile"));
			Obj("Tile/FX_Fog_of_War_1");
			Add<EventSync>(Obj("Events"));
		}
	}
}
