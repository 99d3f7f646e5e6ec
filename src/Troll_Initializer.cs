/*
 * Sets up the network backend choice when this component wakes.
 */
using UnityEngine;

public class Troll_Initializer : MonoBehaviour 
{

	//Functions
	void Awake () 
	{
		TrollNetwork.init();
	}

}
