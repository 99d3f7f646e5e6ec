using UnityEngine;

public class WhirlWindButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Picks power 12, shown by the wheel with the family 5 buttons.
	/// </summary>
	void OnClick() {
 
		GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
 		Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
	 	myBoard.current_element = 12;

		//IMPORTANT: if you have multiple boards then you need to name each and GameObject them up with their names like the grid buttons

	}
	
	
}
