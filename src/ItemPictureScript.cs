using UnityEngine;

/// <summary>
/// Sends its assigned item ID to the battle screen when tapped.
/// </summary>
public class ItemPictureScript : MonoBehaviour 
{
	public int myID;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void receiveID(int theID)
	{
			myID = theID;
	}
	
	void OnClick () 
	{
			// The ID stays 0 until receiveID is called, so an unassigned picture reports item 0.
			GameBattleGUI.Instance.ItemPictureClicked(myID);
			AudioController.Play("Touch");
	}
}
