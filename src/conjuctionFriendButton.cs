/*
 * Each friend button carries an id, and a click outside a reconnect hides the conjunction panel,
 * restores the main panel and starts a conjunction attack with that friend for the current side.
 */
using UnityEngine;

public class conjuctionFriendButton : MonoBehaviour {

	/// <summary>
	/// This is the friend id passed to conjunction_attack, and nothing in this class assigns it.
	/// </summary>
	public int id;
	GameObject panelc;
	GameObject panel;
	// Use this for initialization

	void Awake(){
		
		panelc = GameObject.Find("UI Actions/Camera/Anchor/Panel Conjunction");
		panel = GameObject.Find("UI Actions/Camera/Anchor/Panel");
		
	}
	void Start () {

	}
	
	void OnClick() 
	{   
				GameObject board = GameObject.Find("/Board"); 
				BattleManager bm = board.GetComponent<BattleManager>(); 
				if(bm.reconnect == false)
				{
						panelc.SetActive(false);
						panel.SetActive(true);
						bm.conjunction_attack(id, bm.player);
						bm.actionButtons(0,false);
				}

		
	}
	
}
