// Scene setup "SandBoxMode" (the terrain editor): the board with its box prefab and 21 element materials, the panel of size, load, save and element buttons, the selection, mini and back wheels; and "SandboxLevels", the level pictures that open it.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Element buttons in the order of the element ids they set (0..20); materials are named after them.</summary>
		static readonly string[] SandboxElements = { "Bonfire", "Flamethrower", "ScorchedEarth", "Overgrowth", "Swamp", "GrassFields", "Puddles", "River", "Lake", "Stalagmites", "RaiseEarth", "Earthquake", "Whirlwind", "Gust", "Hurricane", "Icicle", "IceBeam", "Blizzard", "Vortex", "LifeLeechPlants", "FogOfWar" };

		/// <summary>A slot button prefab: UIButton, the slot script, a label child.</summary>
		static GameObject SlotPrefab(string name, System.Type script)
		{
			GameObject prefab = EngineLoop.NewAsset(name);
			Add<UIButton>(prefab);
			prefab.AddComponent(script);
			Add<UILabel>(Child(prefab, "Label"));
			return prefab;
		}

		public static void SandBoxMode()
		{
			const string panel = "UI Root (2D)/Camera/Anchor/Panel/";
			// AspectFix and the wheels find the buttons before Sandbox's Start hides them, so they come first.
			Add<AspectFix>(Obj("UI Root (2D)"));
			Add<ChooseTerrain>(Obj(panel + "Load"), c => c.buttonPrefab = SlotPrefab("LoadButton", typeof(LoadBoard)));
			Add<ChooseTerrainSave>(Obj(panel + "Save"), c => c.buttonPrefab = SlotPrefab("SaveButton", typeof(Done)));
			Input(panel + "BoardName");
			Obj(panel + "LoadingBoards/LoadWindow");
			Add<SmallBoard>(Obj(panel + "SmallBoard"));
			Add<MediumBoard>(Obj(panel + "MediumBoard"));
			Add<BigBoard>(Obj(panel + "LargeBoard"));
			foreach (string element in SandboxElements)
				Obj(panel + element).AddComponent(typeof(Sandbox).Assembly.GetType((element == "Whirlwind" ? "WhirlWind" : element) + "Button"));
			Add<BackButton>(Obj("Back Wheel"));
			// The wheel is seen by its own camera, high above the board, so that a touch at the screen centre lands on it.
			Camera wheelCamera = Add<Camera>(Obj("Wheel Camera"));
			wheelCamera.transform.position = new Vector3(0f, 1000f, -10f);
			GameObject wheel = Obj("Selection Wheel");
			wheel.transform.position = new Vector3(0f, 1000f, 0f);
			wheel.transform.rotation = Quaternion.Euler(new Vector3(0f, 270f, 90f));
			Add<BoxCollider>(wheel, b => b.size = new Vector3(5f, 5f, 5f));
			Add<SelectionWheel>(wheel, w => w.cam = wheelCamera);
			GameObject mini = Obj("Mini Wheel");
			mini.transform.position = new Vector3(20f, 1000f, 0f);
			mini.transform.rotation = wheel.transform.rotation;
			// The board's camera looks straight down; Sandbox moves it over the board of each size.
			Camera cam = MainCamera("Main Camera");
			cam.transform.rotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
			GameObject square = EngineLoop.NewAsset("square");
			square.tag = "box";
			square.transform.localScale = new Vector3(10f, 1f, 10f);
			Add<BoxCollider>(square);
			Add<Renderer>(square);
			Add<Sandbox>(Obj("Board"), s =>
			{
				s.cam = cam;
				s.square = square;
				s.materials = new Material[SandboxElements.Length];
				for (int i = 0; i < SandboxElements.Length; i++) s.materials[i] = new Material(SandboxElements[i]);
			});
		}

		/// <summary>The level pictures: a table that LoadSandboxElements fills from the picture prefab, and the button that opens the editor.</summary>
		public static void SandboxLevels()
		{
			const string panel = "UI Root (2D)/Camera/Anchor/SandboxPanel/";
			MainCamera("Main Camera");
			GameObject picture = Asset("Prefabs/SandboxPicturePrefab", "SandboxPicturePrefab");
			if (picture.GetComponent<UITexture>() == null)
			{
				Add<UITexture>(picture);
				Add<SandboxPictureScript>(picture);
			}
			GameObject table = Obj(panel + "Levels");
			Add<UITable>(table, t => t.columns = 3);
			Add<LoadSandboxElements>(table);
			Add<loadSandBoxMode>(Obj(panel + "SandboxLoadButton"));
		}
	}
}
