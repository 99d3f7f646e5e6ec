using UnityEngine;

public class StalagmitesButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Picks power 9 for the next action; the Board object must exist at root.
	/// </summary>
	void OnClick() {
 
		GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
 		Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
	 	myBoard.current_element = 9;

		//IMPORTANT: if you have multiple boards then you need to name each and GameObject them up with their names like the grid buttons

	}
	
	
}
