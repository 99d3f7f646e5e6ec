using UnityEngine;

public class SmallBoard : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Sets the static board size to 10 by 10 before rebuilding, since both init calls read it.
	/// </summary>
	void OnClick() {
 
		Sandbox.columns = 10;
		Sandbox.rows = 10;

		GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
 		Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
		myBoard.initialize_sandbox();
		// Variables are set after the board is rebuilt.
		myBoard.initialize_variables_board();

		//IMPORTANT: if you have multiple boards then you need to name each and GameObject them up with their names like the grid buttons

	}
	
	
}
