/*
 * On click, asks the board's BattleManager to drink a potion for the current player, unless it is
 * reconnecting.
 */
using UnityEngine;

public class ItemButton : MonoBehaviour {

	BattleManager bm;

	void Start () {
		GameObject board;
		board = GameObject.Find("/Board");
		bm = board.GetComponent<BattleManager>();
	}

	void OnClick(){
		if (!bm.reconnect) {
			print ("Click Item Button");
			bm.drink_potion(bm.player);
		}
	}
}
