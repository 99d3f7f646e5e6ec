/*
 * A click selects element 2, painted onto each box tapped on the Board afterwards.
 */
using UnityEngine;

public class ScorchedEarthButton : MonoBehaviour {
	
	void Start () {
	}
	
	private void OnClick () {
		GameObject boardObj = GameObject.Find ("/Board");
        Sandbox sandbox = boardObj.GetComponent<Sandbox>();
        
		sandbox.current_element = 2;
	}
}
