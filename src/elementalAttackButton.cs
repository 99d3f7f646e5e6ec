/*
 * Unless a reconnect is in progress, a click issues an elemental attack for the current side and
 * then calls actionButtons(0, false).
 */
using UnityEngine;

public class elementalAttackButton : MonoBehaviour {

	BattleManager bm;
	// Use this for initialization
	void Awake(){

		GameObject board = GameObject.Find("/Board");
		bm = board.GetComponent<BattleManager>(); 
		
		
	}
	void Start () {
	
	}

	void OnClick() 
	{   
				if(bm.reconnect == false)
				{
						bm.elemental_attack(bm.player);
						bm.actionButtons(0,false);
				}

	}

}
