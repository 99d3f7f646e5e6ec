/*
 * On click, finds the board's BattleManager and calls its conjunction back-button handler.
 */
using UnityEngine;

public class conjuctionBackButton : MonoBehaviour {



	void OnClick() 
	{   
				GameObject board = GameObject.Find("/Board"); 
				BattleManager bm = board.GetComponent<BattleManager>(); 
				bm.backButtonConjuction();
		
	}
	
}
