/// <summary>
/// The data types of GamePlayer (BetaMonsterScreen, Items).
/// </summary>
public partial class GamePlayer
{
	/// <summary>
	/// Monster kinds as the web server numbers them (0 none, then 7 elements of each class).
	/// BetaMonsterScreen parses them from upper-case names or numbers.
	/// </summary>
	public enum MonsterTypes
	{
		NONE = 0,
		FIRERANGER,
		GRASSRANGER,
		WATERRANGER,
		EARTHRANGER,
		WINDRANGER,
		SNOWRANGER,
		DARKRANGER,
		FIREVANGAURD,
		GRASSVANGAURD,
		WATERVANGAURD,
		EARTHVANGAURD,
		WINDVANGAURD,
		SNOWVANGAURD,
		DARKVANGAURD,
		FIRECOLOSSUS,
		GRASSCOLOSSUS,
		WATERCOLOSSUS,
		EARTHCOLOSSUS,
		WINDCOLOSSUS,
		SNOWCOLOSSUS,
		DARKCOLOSSUS
	}

	/// <summary>
	/// One monster of a player, as the server lists it. The *Effect fields hold what items add
	/// on top of the stats (Items.ApplyEffect).
	/// </summary>
	[System.Serializable]
	public struct MonsterInfo
	{
		public int monsterID;
		public bool isAvatar;
		public MonsterTypes monsterType;
		public string monsterName;
		public string ownerName;
		public int healthCurrent;
		public int healthMax;
		public int attack;
		public int defense;
		public int attackElemental;
		public int defenseElemental;
		public int speed;
		public int level;
		public int maxLevel;
		public float expcurrent;
		public bool dead;

		public int healthCurrentEffect;
		public int healthMaxEffect;
		public int attackEffect;
		public int defenseEffect;
		public int speedEffect;
	}

	/// <summary>
	/// A monster placed on the board; Info is a field so that items change it in place.
	/// </summary>
	public partial class MonsterOnBoard
	{
		public MonsterInfo Info;
	}
}
