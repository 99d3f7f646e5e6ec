/*
 * Builds the vertical character list stored in bm.menuWB2: one tiny-scaled prefab button per
 * beast, with its sprite chosen from the stats row and its selectingCharacters_Menu given an
 * index. init lists only the local side's team, chosen by bm.player. init_offline lists the player
 * team followed by the enemy team in one column. Both read BattleManager's counts and stats, so
 * those must be ready first, and both end by calling conjunction_initialize_buttons.
 */
using UnityEngine;

public class initializingNGUI_characters : MonoBehaviour {


	public GameObject board;
	public GameObject prefItemGUI;
	Transform holder;
	public int[] idWB;
	int numWB;
	public GUIText guiConsole;
	

	public void init() {
		
		BattleManager bm = board.GetComponent<BattleManager>(); 
		
		Check_ids c = new Check_ids();
		
		Vector3 posbutton = transform.FindChild("First Position").position;
		
		if(bm.player)
		{
			
			bm.menuWB2 = new GameObject[bm.numWB];
			
			for(int i = 0; i<bm.numWB ; i++)
			{
				
				bm.menuWB2[i] = (GameObject)Instantiate(prefItemGUI, posbutton, Quaternion.identity);
				bm.menuWB2[i].name = "" + i;
				bm.menuWB2[i].transform.parent = transform;
				// Buttons are scaled to 0.001 in x and y and stepped 0.18 units down from First
				// Position.
				bm.menuWB2[i].transform.localScale = new Vector3(0.001f ,0.001f ,1.0f);
				
				posbutton.y-=0.18f;
				
				holder = bm.menuWB2[i].transform.FindChild ("UILabel");
				UILabel label = holder.GetComponent<UILabel>();
				// The label is cleared, so only the sprite identifies the entry.
				label.text = "";
				
				holder = bm.menuWB2[i].transform.FindChild ("UISprite");
				UISprite uisprite = holder.GetComponent<UISprite>();
				uisprite.spriteName = c.checkNameButton((int)bm.stats[i][(int)Stats.PLAYER_TYPE], (int)bm.stats[i][(int)Stats.ELEMENT_TYPE]);
				
				selectingCharacters_Menu character = bm.menuWB2[i].GetComponent<selectingCharacters_Menu>();
				character.idWB = i;
				
			}
			bm.conjunction_initialize_buttons();
		}
		else
		{
			bm.menuWB2 = new GameObject[bm.numEn];
			
			for(int i = 0; i<bm.numEn ; i++)
			{
				
				bm.menuWB2[i] = (GameObject)Instantiate(prefItemGUI, posbutton, Quaternion.identity);
				bm.menuWB2[i].name = "" + i;
				bm.menuWB2[i].transform.parent = transform;
				bm.menuWB2[i].transform.localScale = new Vector3(0.001f ,0.001f ,1.0f);
				
				posbutton.y-=0.18f;
				
				holder = bm.menuWB2[i].transform.FindChild ("UILabel");
				UILabel label = holder.GetComponent<UILabel>();
				label.text = "";
				
				holder = bm.menuWB2[i].transform.FindChild ("UISprite");
				UISprite uisprite = holder.GetComponent<UISprite>();
				uisprite.spriteName = c.checkNameButton((int)bm.enemystats[i][(int)Stats.PLAYER_TYPE], (int)bm.enemystats[i][(int)Stats.ELEMENT_TYPE]);
				
				selectingCharacters_Menu character = bm.menuWB2[i].GetComponent<selectingCharacters_Menu>();
				character.idWB = i;
				
			}
			bm.conjunction_initialize_buttons();
		}
	}

	public void init_offline() {
		
		BattleManager bm = board.GetComponent<BattleManager>(); 
		
		Check_ids c = new Check_ids();
		
		Vector3 posbutton = transform.FindChild("First Position").position;
		
		// One array holds both teams: indices 0 to numWB-1 are player beasts and numWB to
		// numWB+numEn-1 are enemies.
		bm.menuWB2 = new GameObject[bm.numWB + bm.numEn];
		
		for(int i = 0; i<bm.numWB ; i++)
		{
			
			bm.menuWB2[i] = (GameObject)Instantiate(prefItemGUI, posbutton, Quaternion.identity);
			bm.menuWB2[i].name = "" + i;
			bm.menuWB2[i].transform.parent = transform;
			bm.menuWB2[i].transform.localScale = new Vector3(0.001f ,0.001f ,1.0f);
			
			posbutton.y-=0.18f;
			
			holder = bm.menuWB2[i].transform.FindChild ("UILabel");
			UILabel label = holder.GetComponent<UILabel>();
			label.text = "";
			
			holder = bm.menuWB2[i].transform.FindChild ("UISprite");
			UISprite uisprite = holder.GetComponent<UISprite>();
			uisprite.spriteName = c.checkNameButton((int)bm.stats[i][(int)Stats.PLAYER_TYPE], (int)bm.stats[i][(int)Stats.ELEMENT_TYPE]);
			
			selectingCharacters_Menu character = bm.menuWB2[i].GetComponent<selectingCharacters_Menu>();
			character.idWB = i;
			
		}
		
		// posbutton keeps moving down across both loops, so the enemies continue the same column
		// below the last player beast.
		for(int i = bm.numWB; i<bm.numWB + bm.numEn ; i++)
		{
			// enemy is the index within enemystats, so with numWB 3 and numEn 2, slots 3 and 4 map
			// to enemies 0 and 1.
			int enemy = i - bm.numWB;
			
			bm.menuWB2[i] = (GameObject)Instantiate(prefItemGUI, posbutton, Quaternion.identity);
			// Names use the enemy index, so an enemy button can share its name with the player
			// button at the same team position.
			bm.menuWB2[i].name = "" + enemy;
			bm.menuWB2[i].transform.parent = transform;
			bm.menuWB2[i].transform.localScale = new Vector3(0.001f ,0.001f ,1.0f);
			
			posbutton.y-=0.18f;
			
			holder = bm.menuWB2[i].transform.FindChild ("UILabel");
			UILabel label = holder.GetComponent<UILabel>();
			label.text = "";
			
			holder = bm.menuWB2[i].transform.FindChild ("UISprite");
			UISprite uisprite = holder.GetComponent<UISprite>();
			uisprite.spriteName = c.checkNameButton((int)bm.enemystats[enemy][(int)Stats.PLAYER_TYPE], (int)bm.enemystats[enemy][(int)Stats.ELEMENT_TYPE]);
			
			selectingCharacters_Menu character = bm.menuWB2[i].GetComponent<selectingCharacters_Menu>();
			// selectingCharacters_Menu still routes clicks by bm.player, so this index reaches
			// selectCharacter or selectEnemie according to the local side, not according to which
			// half of the list holds the button.
			character.idWB = enemy;
			
		}
		bm.conjunction_initialize_buttons();
	}
}
