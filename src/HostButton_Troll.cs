/*
 * Holds one listed host's details, which are given through setValues. When connect is called, it
 * stores those details in the scene's ConnectionData object. It then joins the host by address and
 * port, or by host name under Photon. Once connected, it loads the scene named by the last
 * argument of setValues.
 */
using UnityEngine;

public class HostButton_Troll : MonoBehaviour {
	
	string[] ip;
	int port;
	string hostName = string.Empty;
	string hostInfo = string.Empty;
	string comment = string.Empty;
	string SceneWhenConnects = string.Empty;
	
	public void setValues(string n, string HInfo, string[] ipAd,int p, string com, string GameSceneName){
		hostName = n;
		comment = com;
		hostInfo = HInfo;
		ip = ipAd;
		port = p;
		
		SceneWhenConnects = GameSceneName;
	}
	
	
	public void connect(){
		
		GameObject connectionDataObject = GameObject.Find("ConnectionDataObject");
		ConnectionData connectionData = connectionDataObject.GetComponent<ConnectionData>();
		
		connectionData.saveHostData(hostName, hostInfo, ip, port, comment);
		
		
		if(TrollNetwork.netOption == (int)TrollNetwork.option.Default){
			// Only the first address in the host's address array is used.
			TrollNetwork.Connect(ip[0],port, string.Empty);
		}else if(TrollNetwork.netOption == (int)TrollNetwork.option.Photon){
			TrollNetwork.Connect(hostName,-1,string.Empty);
		}
	}
	
	void OnJoinedRoom(){
	}
	
	void OnConnectedToServer(){
		Application.LoadLevel(SceneWhenConnects);
	}
}
