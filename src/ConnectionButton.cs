/*
 * While disconnected, each frame copies the typed address and port into the connection fields, and
 * a click connects with them. Once any connection exists, the BattleModeLAN scene loads.
 */
using UnityEngine;

public class ConnectionButton : MonoBehaviour
{
		public UILabel ipAddress;
		public UILabel port;
		public string connectToIP = "192.168.200.131";
		public int connectPort = 25000;
		
		private void Start()
		{
				print(string.Empty + ipAddress.text);
				print(string.Empty + port.text);
		}
		
		private void Update()
		{
				if(Network.peerType == NetworkPeerType.Disconnected)
				{
						//Don't update the connection variables when it's connected as it can't happen.
						int parsedPort;
						// A port text that is not a whole number is ignored and the last valid
						// port is kept; for example, 25000 stays if the label reads 25x.
						if(int.TryParse(port.text, out parsedPort) && connectPort != parsedPort)
								connectPort = parsedPort;
			
						if(connectToIP != ipAddress.text)
								connectToIP = ipAddress.text;
				}
				else
				{
						if(Network.connections.Length >= 1)
						{
								print("Server Started. IP Address: "+ Network.player.ipAddress + " : " + connectPort);
								Application.LoadLevel("BattleModeLAN");
						}
				}
		}

		void OnClick()
		{
				Network.Connect(connectToIP, connectPort);
		}
		
		void OnConnectedToServer()
		{
				foreach(GameObject go in FindObjectsOfType(typeof(GameObject)))
						go.SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);
		}
}
