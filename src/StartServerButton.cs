/*
 * Creates a Photon room from the typed name and loads BattleMode once a second player joins. Start
 * connects if needed and picks a guest name when none is set. A click hides the LAN button and
 * creates the room.
 */
using UnityEngine;

public class StartServerButton : MonoBehaviour {
	
	public GameObject waiting;
	
	
	public UILabel roomName;
	public GameObject lanConnectionButton;
	int listenPort;
	
	
	
	// Use this for initialization
	void Start () {
		if(!PhotonNetwork.connected)
            PhotonNetwork.ConnectUsingSettings("v1.0");
          
       if(string.IsNullOrEmpty(PhotonNetwork.playerName))
            PhotonNetwork.playerName = "Guest" + Random.Range(1,9999);
	}
	
	void OnClick() {
		lanConnectionButton.SetActive(false);
		
		// Placeholder text, empty text or the failure message fall back to a generated name. With
		// 3 listed rooms, this gives TinyKingdoms_3.
		if(roomName.text == "Random name" || roomName.text == string.Empty || roomName.text == "Error creating room. Write other name and try again")
            PhotonNetwork.CreateRoom("TinyKingdoms_"+PhotonNetwork.GetRoomList().Length);
        else {
            PhotonNetwork.CreateRoom(roomName.text);
        }
      
	}
	
	void OnCreatedRoom() {
        print("Room created");
    }
    
    void OnFailedToConnectToPhoton() {
        print("On Failed To Connect To Photon");
    }
    
    void OnPhotonPlayerConnected(PhotonPlayer player) {
        print("On Photon Player Connected");
        // Only the master client loads the battle scene, and only when the player who joined is
        // not the master.
        if(!player.isMasterClient && PhotonNetwork.isMasterClient) {
        	Application.LoadLevel("BattleMode");
        }
        
    }
    
    void OnPhotonCreateRoomFailed() {
        // Because the label now holds this exact text, the next click uses a generated room name.
        roomName.text = "Error creating room. Write other name and try again";
    }
}
