using UnityEngine;

public class CreateListOfServerButtons : MonoBehaviour
{
		//A reference to the button prefab we only need one
		public GameObject prefButton;
		
		//Where we want to initailize our button
		public Transform initPoint;
		
		//So we can change the information for the labels on our buttons
		public UILabel label;
		
		void Awake()
		{

		}

		/// <summary>
		/// Builds one button for each Photon room known when the scene starts.
		/// </summary>
		void Start ()
		{	
			
				RoomInfo[] roomInfo = PhotonNetwork.GetRoomList();			
				
				// Fixed array of 100, so a room count above 100 throws on indexing.
				GameObject[] goInstantiate = new GameObject[100];
				
				Vector3 pos = initPoint.transform.position;
					
				int i = 0;
				foreach (RoomInfo ri in roomInfo)
				{
					// Each button is 20 further from the start point than the one before.
					pos = initPoint.transform.position + new Vector3(i * 20, 0, 0);	
				
					goInstantiate[i] = (GameObject) Instantiate(prefButton, pos, Quaternion.identity);
						
					goInstantiate[i].transform.parent = transform;						
						
					ServerButtonsMenu serverButton = goInstantiate[i].GetComponent<ServerButtonsMenu>();
						
					serverButton.setHostData(ri);
					// The ID is the room's index in the list.
					serverButton.setId (i);
			
					i++;
				}
		}
		

		void Update ()
		{					
		}
		
		void OnJoinedRoom()
		{
				print("Joined room");
				// Only a client that is not the master loads the battle scene.
				if(PhotonNetwork.isNonMasterClientInRoom)
					Application.LoadLevel("BattleMode");
		}
}
