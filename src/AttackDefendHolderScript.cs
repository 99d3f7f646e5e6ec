/*
 * moveOff hides every child slot that is set, along with the waiting texture; moveOn shows the
 * children again.
 */
using UnityEngine;

public class AttackDefendHolderScript : MonoBehaviour {
	public GameObject waitingTexture;	
	public GameObject[] children = new GameObject[10];

	void moveOff () {
		for(int i = 0; i < 10; i++)
		{
			// Slots left empty among the ten are skipped.
			if(children[i])
			{
				children[i].SetActive(false);
			}
		}
		// Only moveOff touches waitingTexture; moveOn leaves it as it is.
		if(waitingTexture != null) { waitingTexture.SetActive(false); }
	}
	void moveOn () {
		for(int i = 0; i < 10; i++)
		{
			if(children[i])
			{
				children[i].SetActive(true);
			}
		}
		
	}
}
