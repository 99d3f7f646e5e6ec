using UnityEngine;

/// <summary>
/// Reports its ID together with which team it belongs to.
/// </summary>
public class PausePictureScript : MonoBehaviour 
{
	int myID;
	public bool isTeam1;
	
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
			// isTeam1 is set in the inspector, while the ID arrives through receiveID.
			GameBattleGUI.Instance.PausePictureClicked(myID, isTeam1);
	}
}
