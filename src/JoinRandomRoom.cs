/*
 * A click asks Photon to join a random room; Start and Update do nothing.
 */
using UnityEngine;

public class JoinRandomRoom : MonoBehaviour
{
		void Start ()
		{
	
		}
	
	
		void Update ()
		{
	
		}

		void OnClick ()
		{
				PhotonNetwork.JoinRandomRoom();
		}
}
