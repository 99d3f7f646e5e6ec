/*
 * Keeps one main menu panel active at a time. changeOnScreenPanel turns off whichever panel is
 * recorded as on screen, records the new one and turns it on. Start records the main panel as
 * showing and starts the music playlist. The public click handlers are called by name from button
 * scripts through Invoke, so renaming them breaks those buttons.
 */
using UnityEngine;

public class MainMenuGUI : MonoBehaviour {

		public GameObject campaignPanel, shopPanel, invPanel, versusPanel, teamPanel, mainPanel;
		
		MainMenuGUI.OnScreenPanel panelOnScreen;
	
	// Use this for initialization
	void Start () {
		
		// This assumes only the main panel is active when the scene starts, since the first switch
		// hides the panel recorded here.
		panelOnScreen =MainMenuGUI.OnScreenPanel.MAINPANEL;
	
		AudioController.PlayMusicPlaylist();
	}
	
	void changeOnScreenPanel(MainMenuGUI.OnScreenPanel newPanel){
		//Check the current panel
		switch(panelOnScreen)
		{
			
			case MainMenuGUI.OnScreenPanel.CAMPAIGNPANEL:
			campaignPanel.SetActive(false);
				break;
			case MainMenuGUI.OnScreenPanel.SHOPPANEL:
			shopPanel.SetActive(false);
				break;
			case MainMenuGUI.OnScreenPanel.INVENTORYPANEL:
			invPanel.SetActive(false);
				break;
			case MainMenuGUI.OnScreenPanel.TEAMPANEL:
			teamPanel.SetActive(false);
				break;
			case MainMenuGUI.OnScreenPanel.VERSUSPANEL:
			versusPanel.SetActive(false);
				break;
			case MainMenuGUI.OnScreenPanel.MAINPANEL:
			mainPanel.SetActive(false);
				break;
		}		
		
		// Choosing the panel already on screen turns it off and straight back on, leaving it
		// visible.
		panelOnScreen = newPanel;
		//Bring on the new panel!
		switch(panelOnScreen){
			
			case MainMenuGUI.OnScreenPanel.CAMPAIGNPANEL:
				campaignPanel.SetActive(true);
				break;
			case MainMenuGUI.OnScreenPanel.SHOPPANEL:
				shopPanel.SetActive(true);
				break;
			case MainMenuGUI.OnScreenPanel.INVENTORYPANEL:
				invPanel.SetActive(true);
				break;
			case MainMenuGUI.OnScreenPanel.TEAMPANEL:
				teamPanel.SetActive(true);
				break;
			case MainMenuGUI.OnScreenPanel.VERSUSPANEL:
				versusPanel.SetActive(true);
				break;
			case MainMenuGUI.OnScreenPanel.MAINPANEL:
				mainPanel.SetActive(true);
				break;
		}
	}	
	// Update is called once per frame
	void Update () {
		
	}
	
	
		
	public void mmCampaignClicked(){
		
		changeOnScreenPanel(MainMenuGUI.OnScreenPanel.CAMPAIGNPANEL);
		
	}	
	
	public void mmVersusClicked(){
		changeOnScreenPanel(MainMenuGUI.OnScreenPanel.VERSUSPANEL);
	}
	
	public void mmBackClicked(){
		changeOnScreenPanel(MainMenuGUI.OnScreenPanel.MAINPANEL);
	
	}
	
	/// <summary>
	/// Only the campaign, versus and main values have click handlers in this class.
	/// </summary>
	enum OnScreenPanel{
		CAMPAIGNPANEL = 0,
		SHOPPANEL = 1,
		INVENTORYPANEL = 2,
		VERSUSPANEL = 3,
		TEAMPANEL = 4,
		MAINPANEL = 5
	}
}
