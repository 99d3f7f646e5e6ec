/*
 * A menu entry that, when clicked outside a reconnect, passes its index to selectCharacter on the
 * player side or to selectEnemie otherwise.
 */
using UnityEngine;

public class selectingCharacters_Menu : MonoBehaviour {

	public int idWB;
	public UILabel label;
	
	GameObject board;
	BattleManager bm;
	// Use this for initialization
	void Start () {
		
		// The board field briefly holds the stats label object and is then reused for the board
		// itself.
		board = GameObject.Find("/Z - Menus/Anchor - Top Right/Menu Tween/Stats/Label_Stats");
		label = board.GetComponent<UILabel>();
		
		board = GameObject.Find("/Board");
		bm = board.GetComponent<BattleManager>(); 
		

	}

	void OnClick() 
	{   
				if(bm.reconnect == false)
				{

						if(bm.player)
						{
								bm.selectCharacter(idWB);
						}
						else
						{
								bm.selectEnemie(idWB);	
						}

				}

	}
	
}
