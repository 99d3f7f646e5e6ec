using UnityEngine;


public class GametoJoinScript : MonoBehaviour {
	
	public GameObject theConnectionObject; //an object that has (or will eventually have) my host script
	public UILabel theLabel;
	
	private HostButton_Troll myHostScript;
	
	// Use this for initialization
	void Start () {
		theConnectionObject = GameObject.Find("LobbyPrefab");
		// The host script is read from this object, not from theConnectionObject.
		myHostScript = GetComponent<HostButton_Troll>();
	}
	
	void OnClick() {
		myHostScript.connect();
	}
	
	/// <summary>
	/// Receives the name by message and shows it on the label.
	/// </summary>
	void setGameName(string theName)
	{
		theLabel.text = theName;
	}
}
