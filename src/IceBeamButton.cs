/*
 * A click makes 16 the materials index that tapped boxes receive.
 */
using UnityEngine;

public class IceBeamButton : MonoBehaviour {

	
	void Start () {
	}
	
	private void OnClick () {
		GameObject boardObj = GameObject.Find ("/Board");
        Sandbox sandbox = boardObj.GetComponent<Sandbox>();
        
		sandbox.current_element = 16;
	}
}
