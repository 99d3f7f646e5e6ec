/*
 * Handshakes with the other player at game end. Each side sends a ready RPC every frame until the
 * other side's ready arrives. It then sends one last ready, leaves the room, disconnects and shows
 * the button.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {

	public GameObject button;
	bool opponentGO;
	PhotonView photonView;
	bool finish;
	// Use this for initialization
	void Start () {
		photonView = PhotonView.Get(this);
	}
	
	// Update is called once per frame
	void Update () {
		// Until opponentGO is set, ready goes out every frame: the master sends to others, and a
		// client sends to the master.
		if(!opponentGO && !finish){
			if(PhotonNetwork.isMasterClient) {
				photonView.RPC("ready",PhotonTargets.Others);
			} else {
				photonView.RPC("ready",PhotonTargets.MasterClient);
				
			}
		} else if(!finish) {
			if(PhotonNetwork.isMasterClient) {
				photonView.RPC("ready",PhotonTargets.Others);
			} else {
				photonView.RPC("ready",PhotonTargets.MasterClient);
				
			}
			// Setting finish keeps this branch, and all further sending, from running again.
			finish = true;
			StartCoroutine(WaitAndEnableCamera(3));
			finishGame();
			button.SetActive(true);
		}
	}
	
	
    
	/// <summary>
	/// Invoked by the other player's Update; setting opponentGO moves this Update into the
	/// finishing branch.
	/// </summary>
	[RPC]
	void ready() {
		
		opponentGO = true;
	}
	void finishGame() {
		PhotonNetwork.LeaveRoom();
		PhotonNetwork.Disconnect();
		
	}
	IEnumerator WaitAndEnableCamera (float waitTime) {
		yield return new WaitForSeconds(waitTime);
	}
}
