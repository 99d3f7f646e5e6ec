/*
 * Lets a player claim network control of a shared state-synced object under either legacy Unity
 * networking or Photon, as selected by TrollNetwork.netOption. Start enables this object's
 * NetworkView for the default option, or disables it and adds a PhotonView for Photon. Update
 * keeps searching by name for the spawned synced object until it is found. takeControl or the
 * on-screen button allocates a new view ID and assigns it to the synced object locally. It then
 * sends the ID by RPC to every other peer, whose matching handler assigns the same ID so that all
 * peers agree on the object's owner.
 */
using UnityEngine;

public class shareObjectControl : MonoBehaviour {

	GameObject syncedObject;
		
	public int numlist;
	private PhotonView pv;
	public NetworkView[] list = new NetworkView[32];
	public PhotonView[] listPhoton = new PhotonView[32];
	
	public string SSNetwork_object = "Cube StateSync 1(Clone)";
	public string SSPhoton_object = "Cube StateSync Photon 1(Clone)";

	public bool enableGUI = true;
	
	void Start () {
		TrollNetwork.changeVariables();
		print(string.Empty+TrollNetwork.netOption);
		if(TrollNetwork.netOption == (int)TrollNetwork.option.Default){
			if(this.gameObject.networkView != null){
				this.gameObject.networkView.enabled=true;
			}
		}else if(TrollNetwork.netOption == (int)TrollNetwork.option.Photon){
			if(this.gameObject.networkView != null){
				this.gameObject.networkView.enabled=false;
			}
			
			pv = gameObject.AddComponent<PhotonView>();
			// The view ID is a fixed constant, so every peer running this script gives its added
			// PhotonView the same ID.
			pv.viewID = new PhotonViewID(69696969,new PhotonPlayer(false, 696969696, "Motherfuckerrrr"));
			}
		}
		
		void Update(){
			// The synced object is instantiated at runtime, so its name carries the (Clone) suffix
			// Unity adds to copies, and the search stops once the object is found.
			if(syncedObject==null){
				if (TrollNetwork.netOption == (int)TrollNetwork.option.Default){
					syncedObject = GameObject.Find(SSNetwork_object);
				}else if(TrollNetwork.netOption == (int)TrollNetwork.option.Photon){
					syncedObject = GameObject.Find(SSPhoton_object);
				}
			}
	}
	
	void OnGUI(){
		if(enableGUI){
			if(GUI.Button(new Rect(10,10,150,100), "Take the control" )){
				print("Take Control");
				if(TrollNetwork.netOption == (int)TrollNetwork.option.Default){
					NetworkViewID newID = new NetworkViewID();
					// The allocated ID is written back through the ref parameter.
					TrollNetwork.AllocateViewID(ref newID);
					setObjectViewID(newID);
				}else if(TrollNetwork.netOption == (int)TrollNetwork.option.Photon){
					setObjectViewID(PhotonNetwork.AllocateViewID());
				}
			}
		}
	}
	
	public void takeControl(){	//Take also the control
		if(TrollNetwork.netOption == (int)TrollNetwork.option.Default){
			NetworkViewID newID = new NetworkViewID();
			TrollNetwork.AllocateViewID(ref newID);
			setObjectViewID(newID);
		}else if(TrollNetwork.netOption == (int)TrollNetwork.option.Photon){
			setObjectViewID(PhotonNetwork.AllocateViewID());
		}
	}
	
	/// <summary>
	/// Master client and plain client alike send to all others. Before the synced object exists
	/// nothing is claimed.
	/// </summary>
	public void setObjectViewID(NetworkViewID id){
		if(syncedObject == null)
			return;
		syncedObject.networkView.viewID = id;
		// A peer that is neither master client nor client changes only its local copy.
		if(TrollNetwork.isMasterClient){
			TrollNetwork.RPC(this.networkView,"sendSetObjectViewID",RPCMode.Others,new object[]{id});
		}
		else if(TrollNetwork.isClient){
			TrollNetwork.RPC(this.networkView,"sendSetObjectViewID", RPCMode.Others, new object[]{id});
		}
	}
	
	public void setObjectViewID(PhotonViewID id){
		if(syncedObject == null)
			return;
		syncedObject.GetComponent<PhotonView>().viewID = id;
		if(TrollNetwork.isMasterClient){
			Debug.Log("is masterclient before rpc");
			TrollNetwork.RPC(gameObject.GetComponentInChildren<PhotonView>(),"sendSetObjectViewID_Photon",PhotonTargets.Others,new object[]{id});
		}
		else if(TrollNetwork.isClient){
			Debug.Log("is client before rpc");
			TrollNetwork.RPC(gameObject.GetComponentInChildren<PhotonView>(),"sendSetObjectViewID_Photon",PhotonTargets.Others,new object[]{id});
		}
	}
	
	[RPC]
	public void sendSetObjectViewID(NetworkViewID id){
		Debug.Log("recieve rpc networkViewId");
		syncedObject.networkView.viewID = id;
	}
	
	[RPC]
	public void sendSetObjectViewID_Photon(PhotonViewID id){
		Debug.Log("recieve rpc photonViewId");
		syncedObject.GetComponent<PhotonView>().viewID = id;
	}
	
}
