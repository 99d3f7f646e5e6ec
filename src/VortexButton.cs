using UnityEngine;

public class VortexButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Picks power 18, shown by the wheel with the family 7 buttons.
	/// </summary>
	void OnClick() {
 
		GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
 		Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
	 	myBoard.current_element = 18;

		//IMPORTANT: if you have multiple boards then you need to name each and GameObject them up with their names like the grid buttons

	}
	
	
}
