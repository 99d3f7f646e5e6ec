/*
 * A click hides this button and the panel background frame, then calls BattleManager's send_stats
 * when online or change_currentstate when offline.
 */
using UnityEngine;

public class startBattleButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnClick() {
	gameObject.SetActive(false);
		GameObject background = GameObject.Find("/UI Root/Camera/Anchor/Panel/Background - Frame");
		background.SetActive(false);
		
		GameObject board = GameObject.Find("Board"); 
		BattleManager bm = board.GetComponent<BattleManager>(); 
		
		if(bm.offline == false)
		{
				bm.send_stats();
		}
		else
		{
				bm.change_currentstate();
		}

	}
}
