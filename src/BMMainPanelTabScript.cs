using UnityEngine;

/// <summary>
/// Tells the main panel which tab was clicked, identified by this object's name.
/// </summary>
public class BMMainPanelTabScript : MonoBehaviour 
{
		
		public GameObject mainPanel;

		// Use this for initialization
		void Start ()
		{
		
		}
		
		void OnClick () 
		{
				// The receiver gets the object name, so renaming the tab object changes what it
				// receives.
				mainPanel.SendMessage("tabClicked", name);
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
}
