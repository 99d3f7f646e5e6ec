/*
 * On each click, looks up the board's BattleManager and cancels the pending movement.
 */
using UnityEngine;

public class cancelButton : MonoBehaviour {
	
	void Start () {
		
	}
	
	void OnClick(){
		GameObject board = GameObject.Find("/Board");
		BattleManager battleManagerScript = board.GetComponent<BattleManager>();
		
		battleManagerScript.cancel_movement();
	}
}
