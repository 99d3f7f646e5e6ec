// Scene setup "BoardGame": the board-game turn flow (GameFlowManager with the IMGUI BasicBattleGUI, GameTerrainHandler, GameCamera on the main camera, two players with their monsters and items), and the terrain, effect and monster prefabs.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// There are seventeen terrain paths of the form ELEMENT/NAME. The part after the first
		/// slash names the asset, so "Fire/Terrain_Fire_Base" gives an object "Terrain_Fire_Base"
		/// at Environment/Terrain/Fire/Terrain_Fire_Base.
		/// </summary>
		static readonly string[] boardTerrain = { "Fire/Terrain_Fire_Base", "Fire/Terrain_Fire_Base_Rocks", "Fire/Terrain_Fire_Bonfire", "Grass/Terrain_Grass_Swamp", "Grass/Terrain_Grass_Plains", "Grass/Terrain_Grass_Overgrowth", "Water/Terrain_Water_Base", "Earth/Terrain_Earth_Stalagmite", "Earth/Terrain_Earth_Rocks", "Earth/Terrain_Earth_Base", "Wind/Terrain_Wind_Whirlwind", "Wind/Terrain_Wind_Base", "Snow/Terrain_Snow_Icicle", "Snow/Terrain_Snow_Base", "Dark/Terrain_Dark_Vortex", "Dark/Terrain_Dark_Leech", "Dark/Terrain_Dark_Base" };

		/// <summary>
		/// Current and maximum health start equal, at level 1 of 10. Type NONE marks the player's
		/// avatar; any other type is a monster.
		/// </summary>
		static GamePlayer.MonsterInfo BoardMonster(int id, string name, string owner, GamePlayer.MonsterTypes type, int health, int attack, int defense, int attackElemental, int defenseElemental, int speed)
		{
			GamePlayer.MonsterInfo m = new GamePlayer.MonsterInfo();
			m.monsterID = id;
			m.isAvatar = type == GamePlayer.MonsterTypes.NONE;
			m.monsterType = type;
			m.monsterName = name;
			m.ownerName = owner;
			m.healthCurrent = m.healthMax = health;
			m.attack = attack;
			m.defense = defense;
			m.attackElemental = attackElemental;
			m.defenseElemental = defenseElemental;
			m.speed = speed;
			m.level = 1;
			m.maxLevel = 10;
			return m;
		}

		public static void BoardGame()
		{
			foreach (string terrain in boardTerrain)
			{
				GameObject tile = Asset("Environment/Terrain/" + terrain, terrain.Substring(terrain.IndexOf('/') + 1));
				// A tile that already has a BoxCollider is skipped. Otherwise it gets a 10 by 1 by
				// 10 collider and a BoxOverlayScript.
				if (tile.GetComponent<BoxCollider>() != null) continue;
				Add<BoxCollider>(tile, b => b.size = new Vector3(10f, 1f, 10f));
				Add<BoxOverlayScript>(tile);
			}
			// Each element gets an attack effect and a change-smoke effect, such as FX_Fire_Attack
			// and FX_Fire_Change_Smoke, fourteen assets in all.
			foreach (string element in BattleElements)
				foreach (string fx in new string[] { "_Attack", "_Change_Smoke" })
					Asset("Effects/Characters/FX_" + element + fx, "FX_" + element + fx);
			GameObject piece = Asset("BoardGame/Monster", "Monster");
			// The movement controller is added only when the piece lacks one, so a repeat setup
			// does not stack a second.
			if (piece.GetComponent<BoardCharacterMovementController>() == null) Add<BoardCharacterMovementController>(piece);

			Camera camera = MainCamera("Main Camera");
			// The camera sits 80 up and 85 back along z from the board's middle (45, 0, 45), and
			// LookAt aims it there.
			camera.transform.position = new Vector3(45f, 80f, -40f);
			camera.transform.LookAt(new Vector3(45f, 0f, 45f));
			Add<GameCamera>(camera.gameObject);
			Add<GameTerrainHandler>(Obj("GameTerrain"));
			GameObject flow = Obj("GameFlow");
			Add<GameFlowManager>(flow);
			Add<BasicBattleGUI>(flow);
			// Player1 is team 0. Its list holds the avatar (id 1) and two monsters. Ids run 1 to 6
			// across both players, so no two monsters share one.
			Add<GamePlayer>(Obj("Player1"), p =>
			{
				p.PlayerName = "Alice";
				p.PlayerTeam = 0;
				p.MonsterPrefab = piece;
				p.AvailableMonsters.Add(BoardMonster(1, "Alice", "Alice", GamePlayer.MonsterTypes.NONE, 30, 6, 4, 0, 2, 3));
				p.AvailableMonsters.Add(BoardMonster(2, "Ember", "Alice", GamePlayer.MonsterTypes.FIRERANGER, 20, 8, 3, 9, 3, 4));
				p.AvailableMonsters.Add(BoardMonster(3, "Torrent", "Alice", GamePlayer.MonsterTypes.WATERVANGAURD, 25, 6, 6, 7, 5, 2));
				p.ItemsHeld.Add(new Items(Items.ItemTypes.SMALLATTACK, 1));
				p.ItemsHeld.Add(new Items(Items.ItemTypes.LARGEHEALTH, 2));
			});
			// Player2 is team 1, with the avatar (id 4), two monsters and a single item entry.
			Add<GamePlayer>(Obj("Player2"), p =>
			{
				p.PlayerName = "Bob";
				p.PlayerTeam = 1;
				p.MonsterPrefab = piece;
				p.AvailableMonsters.Add(BoardMonster(4, "Bob", "Bob", GamePlayer.MonsterTypes.NONE, 30, 6, 4, 0, 2, 3));
				p.AvailableMonsters.Add(BoardMonster(5, "Pebble", "Bob", GamePlayer.MonsterTypes.EARTHCOLOSSUS, 35, 7, 6, 6, 6, 2));
				p.AvailableMonsters.Add(BoardMonster(6, "Gale", "Bob", GamePlayer.MonsterTypes.WINDRANGER, 18, 7, 3, 8, 2, 4));
				p.ItemsHeld.Add(new Items(Items.ItemTypes.SMALLDEFENCE, 1));
			});
		}
	}
}
