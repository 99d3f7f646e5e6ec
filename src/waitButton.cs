/*
 * Outside a reconnect, a click calls changeBlockade, sets the selected beast's entry to false in
 * the local side's turn array, then calls change_turn.
 */
using UnityEngine;

public class waitButton : MonoBehaviour {
	
	BattleManager bm;
	
	void Start () {
		GameObject board = GameObject.Find("/Board");
		bm = board.GetComponent<BattleManager>(); 
		
	}
	
	void OnClick() {
				if(bm.reconnect == false)
				{
						bm.changeBlockade();

						if(bm.player)
								bm.turnbeast[bm.selected_Beast_Number] = false;
						else
								bm.turnbeast_Team2[bm.selected_Beast_Number] = false;

						bm.change_turn();
				}
	}
}
