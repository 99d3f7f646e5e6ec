/*
 * A click sets the static size to 15 by 15, switches to editing mode, then builds the boxes and
 * places the camera.
 */
using UnityEngine;

public class MediumBoard : MonoBehaviour {
	
	void Start () {

	}
	
	private void OnClick () {
		Sandbox.columns = 15;
		Sandbox.rows = 15;
		
		GameObject boardObj = GameObject.Find ("/Board");
		Sandbox sandbox = boardObj.GetComponent<Sandbox>();
		
		sandbox.initialize_sandbox();
		sandbox.initialize_variables_board();
	}
}
