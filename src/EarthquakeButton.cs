using UnityEngine;

public class EarthquakeButton : MonoBehaviour

{
	void Start ()
	{
	}
	private void OnClick()
	{
		// Looked up by root path each click, so Board must be a top-level object.
		GameObject MetaObj  = GameObject.Find("/Board");
		Sandbox cm = MetaObj.GetComponent<Sandbox>();
		// Sandbox reads this index as the active tool.
		cm.current_element=11;
	}

}
