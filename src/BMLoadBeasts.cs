using UnityEngine;

/// <summary>
/// Has no behaviour yet; attaching it changes nothing.
/// </summary>
public class BMLoadBeasts : MonoBehaviour 
{
		// Use this for initialization
		void Start ()
		{
		
		}
		
		
		// Update is called once per frame
		void Update ()
		{
		
		}
}
