using UnityEngine;

public class attackRangeButton : MonoBehaviour {

	BattleManager bm;
	//Text toggled between Attack and Move
	UILabel label;

	void Awake () {
		label = gameObject.GetComponentInChildren<UILabel>();
	
	}

	void Start () { 
		GameObject board;
		board = GameObject.Find("/Board");
		bm = board.GetComponent<BattleManager>();
	}

	/// <summary>
	/// The label text is the state. Text other than "Attack" or "Move" makes clicks do nothing.
	/// </summary>
	void OnClick(){
		//Attack: Ver rango de ataque del tipo
		//Move: Ver rango de movimiento del tipo
		if(label.text == "Attack"){
			label.text = "Move";
			bm.attackRange();
		}else if(label.text == "Move"){
			label.text = "Attack";
			bm.reach(bm.player);
		}
	}

	/// <summary>
	/// Each re-enable resets to "Attack". The label is already set by Awake at this point.
	/// </summary>
	void OnEnable(){
		label.text = "Attack";
	}

	public void setLabelAttacking(){
		label.text = "Attack";
	}

	public void setLabelMove(){
		label.text = "Move";
	}
}
