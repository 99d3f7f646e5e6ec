/*
 * On click, asks TopPanel to switch to the panel named by ObjectToMoveAway's name.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {
	
	
	public GameObject ObjectToMoveAway;
	public GameObject TopPanel;
	// Use this for initialization
	void Start () {
		TopPanel = GameObject.Find ("TopPanel");
	}
	
	void OnClick(){
		TopPanel.SendMessage("SelectPanel", ObjectToMoveAway.name);
	}
}
