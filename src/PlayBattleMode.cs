/*
 * Loads the scene named BattleMode when clicked.
 */
using UnityEngine;

public class PlayBattleMode : MonoBehaviour {
	
	void OnClick () {
	
	 	 Application.LoadLevel("BattleMode");
	}
}
