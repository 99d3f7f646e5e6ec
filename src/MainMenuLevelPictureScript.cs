/*
 * On click, loads levelToLoad, which recieveLevelName can replace before then.
 */
using UnityEngine;

public class MainMenuLevelPictureScript : MonoBehaviour {
	public string levelToLoad = "BattleModeNGUI";
	// Use this for initialization
	void Start () {
	
	}
	
	public void recieveLevelName(string theName){
		levelToLoad = theName;
	}
	
	void OnClick(){
		Application.LoadLevel(levelToLoad);
	}
}
