using UnityEngine;

/// <summary>
/// Shows one creature's name, owner, type and level on NGUI labels; filled through receiveInfo.
/// </summary>
public class BMBeastInfoScript : MonoBehaviour 
{
		//Reference to names
		public UILabel nameLabel;
		public UILabel ownerLabel;
		public UILabel typeLabel;
		public UILabel LevelLabel;
		//General Stats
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
		/// Serializable lets the struct show and be edited in the inspector.
		/// </summary>
		[System.Serializable] //Unity uses this to save to the inspector.
		public struct MonsterInfo
		{
				public int monsterID; //Links this to the gameplay monster object
				public bool isAvatar; //Used to pass the battle this way.
				public MonsterTypes monsterType;
				public string monsterName;
				public string ownerName;
				public int health;
				public int level;
				public int maxLevel;
				public float expcurrent;
		}
		
		//Customization
		public UILabel[] theInfo = new UILabel[4];

		// Use this for initialization
		void Start ()
		{
				
		}
		
		/// <summary>
		/// The loop writes the same four labels four times, so the result matches a single pass;
		/// the theInfo array field is not touched here.
		/// </summary>
		void receiveInfo (GamePlayer.MonsterInfo theInfo)
		{
				for(int i = 0; i <4; i++)
				{
						LevelLabel.text = theInfo.level.ToString();
						ownerLabel.text = theInfo.ownerName;
						nameLabel.text = theInfo.monsterName;
						// Writes the enum member name, such as FIRERANGER, as shown text.
						typeLabel.text = theInfo.monsterType.ToString();
						
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
	
		}
}
