/*
 * Fills the horizontal beast menu for whichever side this client plays. init must be called from
 * outside once BattleManager holds its counts and stats. It instantiates one prefab button per
 * beast, lays them out in a row, labels them and stores them in bm.menuWB. Each button's
 * selectingCharacters_Menu receives its index. It finishes by calling
 * conjunction_initialize_buttons.
 */
using UnityEngine;

public class initializingNGUI_Menus : MonoBehaviour {


	public GameObject board;
	public GameObject prefItemGUI;
	Transform holder;
	public int[] idWB;
	int numWB;
	public GUIText guiConsole;
	public UIDraggableCamera scrollCamera;
	

	public void init() {
		
		BattleManager bm = board.GetComponent<BattleManager>(); 
		
		Check_ids c = new Check_ids();
		
		
		Vector3 posbutton = transform.FindChild("First Item -Position Anchor").position;
		
		
		
		// bm.player picks the team: true reads numWB and stats, false reads numEn and enemystats,
		// and the two branches are otherwise the same.
		if(bm.player)
		{
			
			// This replaces any earlier array, so buttons made by a previous init call are no
			// longer referenced from menuWB.
			bm.menuWB = new GameObject[bm.numWB];
			
			for(int i = 0; i<bm.numWB ; i++)
			{
				
				
				bm.menuWB[i] = (GameObject)Instantiate(prefItemGUI, posbutton, Quaternion.identity);
				bm.menuWB[i].name = "" + i;
				bm.menuWB[i].transform.parent = transform;
				bm.menuWB[i].transform.localScale = new Vector3(0.5f ,0.5f ,1.0f);
				
				// Buttons step 0.46 units along x from the anchor, so with three beasts they sit
				// at +0, +0.46 and +0.92.
				posbutton.x+=0.46f;
				
				holder = bm.menuWB[i].transform.FindChild ("Title");
				UILabel label = holder.GetComponent<UILabel>();
				label.text = c.checkNameButton((int)bm.stats[i][(int)Stats.PLAYER_TYPE], (int)bm.stats[i][(int)Stats.ELEMENT_TYPE]);
				
				
				holder = bm.menuWB[i].transform.FindChild ("UILabel");
				label = holder.GetComponent<UILabel>();
				// The secondary label is cleared rather than disabled.
				label.text = "";
				
				holder = bm.menuWB[i].transform.FindChild ("Level");
				label = holder.GetComponent<UILabel>();
				label.text = "Level " + bm.stats[i][(int)Stats.LEVEL];
				
				holder = bm.menuWB[i].transform.FindChild ("UISprite");
				UISprite uisprite = holder.GetComponent<UISprite>();
				uisprite.spriteName = c.checkNameButton((int)bm.stats[i][(int)Stats.PLAYER_TYPE], (int)bm.stats[i][(int)Stats.ELEMENT_TYPE]);
				
				selectingCharacters_Menu character = bm.menuWB[i].GetComponent<selectingCharacters_Menu>();
				// Only the index is kept, not the stats row, and a click later passes it to
				// selectCharacter or selectEnemie.
				character.idWB = i;
				
				
				
				
			}
		bm.conjunction_initialize_buttons();
		}
		else
		{
			bm.menuWB = new GameObject[bm.numEn];
			
			for(int i = 0; i<bm.numEn ; i++)
			{
				
				
				bm.menuWB[i] = (GameObject)Instantiate(prefItemGUI, posbutton, Quaternion.identity);
				bm.menuWB[i].name = "" + i;
				bm.menuWB[i].transform.parent = transform;
				bm.menuWB[i].transform.localScale = new Vector3(0.5f ,0.5f ,1.0f);
				
				posbutton.x+=0.46f;
				
				holder = bm.menuWB[i].transform.FindChild ("Title");
				UILabel label = holder.GetComponent<UILabel>();
				label.text = c.checkNameButton((int)bm.enemystats[i][(int)Stats.PLAYER_TYPE], (int)bm.enemystats[i][(int)Stats.ELEMENT_TYPE]);
				
				
				holder = bm.menuWB[i].transform.FindChild ("UILabel");
				label = holder.GetComponent<UILabel>();
				label.text = "";
				
				holder = bm.menuWB[i].transform.FindChild ("Level");
				label = holder.GetComponent<UILabel>();
				label.text = "Level " + bm.enemystats[i][(int)Stats.LEVEL];
				
				holder = bm.menuWB[i].transform.FindChild ("UISprite");
				UISprite uisprite = holder.GetComponent<UISprite>();
				uisprite.spriteName = c.checkNameButton((int)bm.enemystats[i][(int)Stats.PLAYER_TYPE], (int)bm.enemystats[i][(int)Stats.ELEMENT_TYPE]);
				
				selectingCharacters_Menu character = bm.menuWB[i].GetComponent<selectingCharacters_Menu>();
				character.idWB = i;
				
				
				
				
			}
			bm.conjunction_initialize_buttons();
		}
	}
}
