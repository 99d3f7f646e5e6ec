using UnityEngine;

public class SwampButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Picks power 4; the number must match what the board expects for this button.
	/// </summary>
	void OnClick() {
 
		GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
 		Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
	 	myBoard.current_element = 4;

		//IMPORTANT: if you have multiple boards then you need to name each and GameObject them up with their names like the grid buttons

	}
	
	
}
