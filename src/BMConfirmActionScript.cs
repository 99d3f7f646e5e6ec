using UnityEngine;

/// <summary>
/// Forwards a confirm click to the object named TopPanel.
/// </summary>
public class BMConfirmActionScript : MonoBehaviour 
{
		//Reference to Top Panel (which controls the world map)
		GameObject TopPanel;
		
		// Use this for initialization
		void Start ()
		{
				// Looked up by name once at start; renaming that object leaves TopPanel null and
				// the click fails.
				TopPanel = GameObject.Find("TopPanel");
		}
		
		void OnClick ()
		{
				TopPanel.SendMessage("ConfirmAction");
		}
		
		// Update is called once per frame
		void Update ()
		{
	
		}
}
