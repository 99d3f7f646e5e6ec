/*
 * On click, sends this object's name to SetLevelToLoad on the SandboxLoadButton object found at
 * Start.
 */
using UnityEngine;

public class SandboxPictureScript : MonoBehaviour {

	GameObject theLoadButton;
	// Use this for initialization
	void Start () {
		theLoadButton = GameObject.Find("SandboxLoadButton");
	}
	
	void OnClick(){
		theLoadButton.SendMessage("SetLevelToLoad", name);
	}
}
