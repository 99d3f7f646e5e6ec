using UnityEngine;

/// <summary>
/// Sends its assigned creature ID to the battle screen when tapped.
/// </summary>
public class MonsterPictureScript : MonoBehaviour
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
			AudioController.Play("Touch");
			// The ID stays 0 until receiveID is called, so an unassigned picture reports creature
			// 0.
			GameBattleGUI.Instance.MonsterPictureClicked(myID);
	}
}
