/*
 * A click goes straight to BattleManager's TerrainAttackPressed, with the board looked up once in
 * Start.
 */
using UnityEngine;

public class terrainAttackButton : MonoBehaviour {
	
	BattleManager bm;
	
	void Start () {
		GameObject board = GameObject.Find("/Board");
		bm = board.GetComponent<BattleManager>(); 
		
	}
	
	void OnClick() {
		bm.TerrainAttackPressed();

	}
}
