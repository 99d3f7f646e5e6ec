/*
 * Watches Photon connection callbacks, shows each event on GUIConsole, and after a disconnect
 * rejoins the room whose name is stored in PlayerPrefs under "roomName". OnDisconnectedFromPhoton
 * sets reconnect and shows errorPopUp. The next Update starts a connection, and later frames poll
 * the state until it is connected. OnReceivedRoomList then joins the stored room, and OnJoinedRoom
 * hides the popup.
 */
using UnityEngine;

public class ConnectionController1 : Photon.MonoBehaviour
{
	bool reconnect = false;
	bool reconnecting = false;
	bool waittingOpponent = false;
	public GUIText GUIConsole;
	public GameObject errorPopUp;
	
	public void Awake()
	{
		if (!PhotonNetwork.connected)
		{
			return;
		}
		
		PhotonNetwork.isMessageQueueRunning = true;
	}
	
	public void Update ()
	{
		// reconnect is cleared and reconnecting is set even when no room name is stored, so
		// polling starts either way.
		if (reconnect){
			string roomName = PlayerPrefs.GetString("roomName");
			if (roomName != string.Empty){
				print ("trying to reconnect");
				PhotonNetwork.ConnectUsingSettings("v1.0");
				
			}
			reconnect = false;
			reconnecting = true;
		}

		if(reconnecting)
		{


			// Connected ends polling. Disconnected starts another attempt on this frame, so the
			// attempt repeats each frame until the state changes. Any other state is shown as
			// progress.
			if(PhotonNetwork.connectionState == ConnectionState.Connected){
				reconnecting = false;
			} 
			else if (PhotonNetwork.connectionState == ConnectionState.Disconnected){
				PhotonNetwork.ConnectUsingSettings("v1.0");
			}
			else
			{
				print ("Connecting: " + PlayerPrefs.GetString ("roomName") +" - "+ PhotonNetwork.connectionState);
				GUIConsole.text = "Connecting: " + PlayerPrefs.GetString ("roomName") +" - "+ PhotonNetwork.connectionState;

			}
		}
	}
	
	public void OnLeftRoom()
	{
		Debug.Log("OnLeftRoom (local)");
		GUIConsole.text = "OnLeftRoom (local)";
	}
	
	public void OnMasterClientSwitched(PhotonPlayer player)
	{
		Debug.Log("OnMasterClientSwitched: " + player);
		GUIConsole.text = "OnMasterClientSwitched: " + player;
		
		
	}
	
	
	public void OnDisconnectedFromPhoton()
	{
		Debug.Log("OnDisconnectedFromPhoton");
		GUIConsole.text = "OnDisconnectedFromPhoton";
		reconnect = true;
		errorPopUp.SetActive (true);
	}
	
	public void OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
		Debug.Log("OnPlayerDisconneced: " + player);
		GUIConsole.text = "OnPlayerDisconneced: " + player;
		errorPopUp.SetActive (true);
	}
	
	public void OnReceivedRoomList()
	{
		Debug.Log("OnReceivedRoomList");
		GUIConsole.text = "OnReceivedRoomList";
		string roomName = PlayerPrefs.GetString("roomName");
		if (roomName != string.Empty){
			print ("trying to join the room");
			PhotonNetwork.JoinRoom(roomName);
			
		}
	}
	
	public void OnReceivedRoomListUpdate()
	{
		Debug.Log("OnReceivedRoomListUpdate");
		GUIConsole.text = "OnReceivedRoomListUpdate";
	}
	
	public void OnConnectedToPhoton()
	{
		Debug.Log("OnConnectedToPhoton");
		GUIConsole.text = "OnConnectedToPhoton";
		// The popup shown here stays up until OnJoinedRoom hides it.
		errorPopUp.SetActive (true);
	}
	
	public void OnFailedToConnectToPhoton()
	{
		Debug.Log("OnFailedToConnectToPhoton");
		GUIConsole.text = "OnFailedToConnectToPhoton";
	}
	
	public void OnPhotonInstantiate(PhotonMessageInfo info)
	{
		Debug.Log("OnPhotonInstantiate " + info.sender);
		GUIConsole.text = "OnPhotonInstantiate " + info.sender;
	}

	public void OnJoinedRoom()
	{
		GUIConsole.text = "LevelLoaded";
		errorPopUp.SetActive (false);
	}
}
