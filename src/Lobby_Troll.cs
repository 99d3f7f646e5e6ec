using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lobby controller on "LobbyPrefab": receives the Online* and test host buttons' messages,
/// hosts through startServerButton (its StartServerButton on Photon, its
/// ConnectionFunctions_Troll.createServer on Unity networking), lists the hosts as join buttons
/// (GametoJoinScript with HostButton_Troll), has ServerListScript lay them out, and tells
/// Lobby_materials_Troll of each state change.
/// </summary>
public class Lobby_Troll : MonoBehaviour {

	public GameObject startServerButton;
	public GameObject hostButton;
	public Transform hostsList;
	public string gameSceneName = "BattleMode";
	
	List<GameObject> hostButtons = new List<GameObject>();
	Lobby_materials_Troll materials;
	
	void Start () {
		materials = GetComponent<Lobby_materials_Troll>();
	}
	
	void HostGameButton(){
		materials.IsHosting();
		startServerButton.SendMessage(TrollNetwork.netOption == (int)TrollNetwork.option.Photon ? "OnClick" : "createServer");
	}
	
	void JoinGameButton(){
		materials.IsJoining();
		ResetButton();
		spawnButton();
	}
	
	void ResetButton(){
		materials.IsReset();
		foreach(GameObject b in hostButtons){
			Destroy(b);
		}
		hostButtons.Clear();
	}
	
	/// <summary>
	/// One join button for each host listed now: Photon rooms join by name, Unity hosts by address.
	/// </summary>
	void spawnButton(){
		TrollMasterServer.RequestHostList();
		if(TrollNetwork.netOption == (int)TrollNetwork.option.Photon){
			foreach(RoomInfo room in TrollMasterServer.roomList){
				addHostButton(room.name, string.Empty, null, -1, string.Empty);
			}
		}else{
			foreach(HostData host in TrollMasterServer.PollHostList()){
				addHostButton(host.gameName, host.gameType, host.ip, host.port, host.comment);
			}
		}
		hostsList.SendMessage("ReOrderList", SendMessageOptions.DontRequireReceiver);
	}
	
	void addHostButton(string n, string HInfo, string[] ipAd, int p, string com){
		GameObject b = (GameObject) Instantiate(hostButton, hostsList.position, Quaternion.identity);
		b.transform.parent = hostsList;
		b.GetComponent<HostButton_Troll>().setValues(n, HInfo, ipAd, p, com, gameSceneName);
		b.SendMessage("setGameName", n);
		hostButtons.Add(b);
	}
}
