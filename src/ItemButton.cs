using UnityEngine;

public class ItemButton : MonoBehaviour {

	BattleManager bm;

	void Start () {
		GameObject gameobject;
		gameobject = GameObject.Find("/Board");
		bm = gameobject.GetComponent<BattleManager>();
	}

	void OnClick(){
		if (!bm.reconnect) {
			print ("Click Item Button");
			bm.drink_potion(bm.player);
		}
	}
}
