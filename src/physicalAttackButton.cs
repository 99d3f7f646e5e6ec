/*
 * Unless bm.reconnect is true, a click issues a physical attack for the current side and then
 * calls actionButtons(0, false).
 */
using UnityEngine;

public class physicalAttackButton : MonoBehaviour {

	BattleManager bm;
	// Use this for initialization
	void Awake(){
		
		GameObject board = GameObject.Find("/Board");
		bm = board.GetComponent<BattleManager>(); 
		
		
	}

	void OnClick() 
	{   
				if(bm.reconnect == false)
				{
						bm.physical_attack(bm.player);
						bm.actionButtons(0,false);
				}

	}
}
