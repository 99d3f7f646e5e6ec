/*
 * On click, finds the root Board object and sets its Sandbox's current element.
 */
using UnityEngine;

public class EarthquakeButton : MonoBehaviour

{
	void Start ()
	{
	}
	private void OnClick()
	{
		GameObject board  = GameObject.Find("/Board");
		Sandbox sandbox = board.GetComponent<Sandbox>();
		sandbox.current_element=11;
	}

}
