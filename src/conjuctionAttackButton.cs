/*
 * Unless a reconnect is in progress, a click swaps the main action panel for the conjunction panel
 * and asks BattleManager to enable its conjunction friends menu.
 */
using UnityEngine;

public class conjuctionAttackButton : MonoBehaviour {


	BattleManager bm;
	GameObject panelc;
	GameObject panel;
	// Use this for initialization

	void Awake(){
	
		GameObject board = GameObject.Find("/Board");
		bm = board.GetComponent<BattleManager>(); 
		// Both panels are cached here because GameObject.Find does not return inactive objects,
		// and these panels are switched off and on later.
		panelc = GameObject.Find("UI Actions/Camera/Anchor/Panel Conjunction");
		panel = GameObject.Find("UI Actions/Camera/Anchor/Panel");

	
	}
	void OnClick() 
	{   
				if(bm.reconnect == false)
				{
						print("Click Conjuction Attack");	
						panel.SetActive(false);
						panelc.SetActive(true);
						bm.enableConjuctionFriendsMenu();
				}
		
	}
	
}
