using UnityEngine;

public class MainMenuButtonScript : MonoBehaviour {
	public string functionToCall;
	MainMenuGUI theMainMenuScript;
	// Use this for initialization
	void Start () {
		theMainMenuScript= GameObject.FindGameObjectWithTag("MainMenuGUI").GetComponent<MainMenuGUI>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
	// Calls the named MainMenuGUI method by string, so renaming that method quietly breaks the
	// button.
	theMainMenuScript.Invoke(functionToCall, 0);
	}
}
