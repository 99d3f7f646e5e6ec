/*
 * When sent ReOrderList, prints the time and repositions the UITable on this object.
 */
using UnityEngine;

public class ServerListScript : MonoBehaviour {
	
	UITable theTable;
	// Use this for initialization
	
	void Start () {
		theTable = GetComponent<UITable>();
	}
	
	void ReOrderList(){
		print (" I am being called" + Time.time);
		theTable.Reposition();
	}
	
	
}
