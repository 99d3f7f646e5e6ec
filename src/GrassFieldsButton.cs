/*
 * A click makes 5 the current element, so tapped boxes get materials[5].
 */
using UnityEngine;

public class GrassFieldsButton : MonoBehaviour {

	
	void Start () {

	}
	
	private void OnClick () {
		GameObject boardObj = GameObject.Find ("/Board");
        Sandbox sandbox = boardObj.GetComponent<Sandbox>();
        
		sandbox.current_element = 5;
	}
}
