/*
 * On click, sends ResetButton to the LobbyPrefab object found at Start.
 */
using UnityEngine;

public class OnlineRefreshButton : MonoBehaviour {

	public GameObject theConnectionObject;
	// Use this for initialization
	void Start () {
		theConnectionObject = GameObject.Find("LobbyPrefab");
	}
	
	void OnClick(){
		
		theConnectionObject.SendMessage("ResetButton");
	}
}
