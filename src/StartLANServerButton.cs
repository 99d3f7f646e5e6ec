using UnityEngine;

public class StartLANServerButton : MonoBehaviour {
	
	public GameObject waiting;
	bool useNAT = false;
	int listenPort;
	public UILabel ipaddress;
	public UILabel port;
	
	public MultiplayerFunctions multiplayer;
	
	public GameObject backButton;
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	void Update() {
		if (Network.peerType == NetworkPeerType.Disconnected) {
			// The port label is reparsed only while disconnected, so edits after the server starts
			// are ignored; a port that does not parse leaves the last good value in place.
			int parsedPort;
			if (int.TryParse(port.text, out parsedPort) && listenPort != parsedPort) {
				listenPort = parsedPort;
			}
		} else {
			// With exactly one connection the address is logged every frame; any other count shows
			// the waiting message.
			if (Network.connections.Length == 1) {
				print("Server Started. IP Address: "+Network.player.ipAddress+" : "+listenPort);
			}
			else {
				//Informs current player with a waiting message
				if (!waiting.activeSelf) {
					waiting.SetActive(true);
				}
			}
		}
		
	}
	
	void OnClick() {
		backButton.SetActive(false);
		Network.InitializeSecurity();
		// Allows two connections on the port last read from the label.
		Network.InitializeServer(2, listenPort , useNAT);
		
        foreach(GameObject go in FindObjectsOfType(typeof(GameObject))) {
            go.SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);
		}
        ipaddress.text = Network.player.ipAddress;
        
	}
	
	
}
