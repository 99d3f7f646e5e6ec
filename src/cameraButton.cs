using UnityEngine;

public class cameraButton : MonoBehaviour {
	BattleManager bm;
	UISlicedSprite buttonSprite;
	// Use this for initialization
	void Start () {
		GameObject gameobject;
		gameobject = GameObject.Find("/Board");
		bm = gameobject.GetComponent<BattleManager>();

		gameobject = GameObject.Find("/Z - Menus/Anchor - Top Right/Menu Tween/Button Camera/Background");
		buttonSprite = gameobject.GetComponent<UISlicedSprite>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){		
		bm.dragOrbitButton();
	}
}
