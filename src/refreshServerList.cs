/*
 * Rebuilds the room list on click. It destroys the buttons from the last refresh, then
 * instantiates one prefButton per Photon room under listBox. Each button gets its RoomInfo and
 * index.
 */
using UnityEngine;

public class refreshServerList : MonoBehaviour {

	private const int MAX_SERVERS = 100;
	
	public UILabel label;
	public GameObject prefButton;
	private GameObject[] buttons = new GameObject[MAX_SERVERS];
	public GameObject listBox;
	
	public GameObject initPoint;
	private bool somethingloaded;
	private Vector3 newPos;
	// Use this for initialization
	void Start () {
		 // The hidden initPoint only marks where the first button goes.
		 newPos = initPoint.transform.position;
		 initPoint.SetActive(false);
	}
	
	void OnClick() {
		for (int i = 0; i < MAX_SERVERS; i++) {
			if (buttons[i]) {
				Destroy(buttons[i]);
			}
		}
		
		refreshServers();
		
		somethingloaded = true;
	}
	
	void refreshServers() {
		print("refreshServers"+PhotonNetwork.GetRoomList().Length);
		int i = 0;
		RoomInfo[] data = PhotonNetwork.GetRoomList();
		// Button i sits i×20 units along x from initPoint, so the third room lands at x+40.
		foreach (RoomInfo element in data) {
			    	// Each refresh lays the rooms out from the start point, 20 apart.
			    	newPos = initPoint.transform.position + new Vector3 (i*20, 0, 0);
			    	buttons[i] = Instantiate(prefButton, newPos, Quaternion.identity) as GameObject;
			    	
			    	buttons[i].transform.parent = listBox.transform;
			    	ServerButtonsMenu serverButton = buttons[i].GetComponent<ServerButtonsMenu>();
					serverButton.setHostData(element);
					serverButton.setId(i);
			    
			        i++;
			}
	}

}
