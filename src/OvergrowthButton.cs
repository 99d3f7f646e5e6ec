/*
 * A click sets Sandbox.current_element to 3, the material later tapped boxes receive.
 */
using UnityEngine;

public class OvergrowthButton : MonoBehaviour {

	
	void Start () {

	}
	
	private void OnClick () {
		GameObject boardObj = GameObject.Find ("/Board");
        Sandbox sandbox = boardObj.GetComponent<Sandbox>();
        
		sandbox.current_element = 3;
	}
}
