using UnityEngine;

public class Troll_NetworkView_init : MonoBehaviour 
{
	
	/// <summary>
	/// Runs in Start, after init in Awake, so it sees the loaded netOption; GameObject.Find never
	/// finds inactive objects, so a view switched off here cannot be found again by a later run.
	/// </summary>
	void Start () 
	{
		
		// Any of the three views may be missing from the scene; each is only touched if found.
		GameObject a = GameObject.Find("Troll NetworkView");
		GameObject b = GameObject.Find("Troll PhotonView");
		GameObject c = GameObject.Find("Troll uLinkView");



		// For None or an unknown value no view changes state.
		switch(TrollNetwork.netOption)
		{
			case (int)TrollNetwork.option.Default:
			if(a != null)
				a.gameObject.SetActive(true);
			if(b != null)
				b.gameObject.SetActive(false);
			if(c != null)
				c.gameObject.SetActive(false);
			break;
			
			case (int)TrollNetwork.option.Photon:
			if(a != null)
				a.gameObject.SetActive(false);
			if(b != null)
				b.gameObject.SetActive(true);
			if(c != null)
				c.gameObject.SetActive(false);
			break;
			
			case (int)TrollNetwork.option.uLink:
			if(a != null)
				a.gameObject.SetActive(false);
			if(b != null)
				b.gameObject.SetActive(false);
			if(c != null)
				c.gameObject.SetActive(true);
			break;
		}
	}

}
