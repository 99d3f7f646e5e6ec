/*
 * Pairs two buttons that each open a panel. A click slides this button off and its panel on, then
 * either tells the other button to close its open panel or, if none is open, slides the shared
 * background off. Through setTheOtherPanelBool it tells the other button whether this panel is up,
 * and it reports its own name to the play-game panel.
 */
using UnityEngine;

public class PlayOfflineButtonScript : MonoBehaviour {

	public UIPanel thePanel;
	public GameObject theBackground, theOtherButton, thePlayGamePanel;
	public bool istheOtherPanelOnScreen;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick(){
		
		if(istheOtherPanelOnScreen){
			theOtherButton.SendMessage("TimeToSlideOff");
		} else {
			theBackground.animation.Play(theBackground.name + "PanelSlideOff");
		}
		
		thePanel.animation.Play(thePanel.name + "SlideOn");
		
		thePlayGamePanel.SendMessage("SetOnScreen", name);
		
		animation.Play(name + "SlideOff");
		theOtherButton.SendMessage("setTheOtherPanelBool", true);
	}
	
	void TimeToSlideOff(){
		animation.Play(name + "SlideOn");
		thePanel.animation.Play(thePanel.name + "SlideOff");
		theOtherButton.SendMessage("setTheOtherPanelBool", false);
	}
	
	void setTheOtherPanelBool(bool theOnscreen){
		istheOtherPanelOnScreen = theOnscreen;
	}
}
