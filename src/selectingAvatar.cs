/*
 * A click makes this avatar's stats row, assigned by initializingNGUI, the BattleManager's
 * selected stats.
 */
using UnityEngine;

public class selectingAvatar : MonoBehaviour {
	
	public float[] stats = new float[9];

	void OnClick() 
	{   
		GameObject board = GameObject.Find("/Board");
		BattleManager bm = board.GetComponent<BattleManager>(); 
		bm.selectWBstats = stats;
		
	}
	
}
