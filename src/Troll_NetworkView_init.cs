/*
 * On Start, finds three view objects by scene name and enables only the one for the backend in
 * netOption, disabling the other two; any object not found is skipped.
 */
using UnityEngine;

public class Troll_NetworkView_init : MonoBehaviour 
{
	
	void Start () 
	{
		
		// GameObject.Find returns only active objects, so a view that is already inactive is not
		// found and cannot be switched back on here.
		GameObject networkViewObject = GameObject.Find("Troll NetworkView");
		GameObject photonViewObject = GameObject.Find("Troll PhotonView");
		GameObject uLinkViewObject = GameObject.Find("Troll uLinkView");



		// Any other netOption value, such as None, matches no case and leaves all three objects
		// unchanged.
		switch(TrollNetwork.netOption)
		{
			case (int)TrollNetwork.option.Default:
			if(networkViewObject != null)
				networkViewObject.gameObject.SetActive(true);
			if(photonViewObject != null)
				photonViewObject.gameObject.SetActive(false);
			if(uLinkViewObject != null)
				uLinkViewObject.gameObject.SetActive(false);
			break;
			
			case (int)TrollNetwork.option.Photon:
			if(networkViewObject != null)
				networkViewObject.gameObject.SetActive(false);
			if(photonViewObject != null)
				photonViewObject.gameObject.SetActive(true);
			if(uLinkViewObject != null)
				uLinkViewObject.gameObject.SetActive(false);
			break;
			
			case (int)TrollNetwork.option.uLink:
			if(networkViewObject != null)
				networkViewObject.gameObject.SetActive(false);
			if(photonViewObject != null)
				photonViewObject.gameObject.SetActive(false);
			if(uLinkViewObject != null)
				uLinkViewObject.gameObject.SetActive(true);
			break;
		}
	}

}
