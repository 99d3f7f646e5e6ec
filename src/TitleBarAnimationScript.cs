using UnityEngine;

public class TitleBarAnimationScript : MonoBehaviour {
	
	public UILabel titleBarLabel;
	public GameObject panelOnScreen;
	
	/// <summary>
	/// Sent by MainMenuButton: the panel on screen moves away, the named one moves in and its name
	/// goes in the title bar.
	/// </summary>
	void SelectPanel(string panelName){
		panelOnScreen.SendMessage("movePanelAway");
		panelOnScreen = GameObject.Find(panelName);
		panelOnScreen.SendMessage("movePanelIn");
		PlayAnimation(panelName);
	}
	
	/// <summary>
	/// The second Play happens in the same frame, so the new text appears at once without waiting
	/// for the slide-out.
	/// </summary>
	void PlayAnimation(string changeTitleTo){
		animation.Play("TitleBarSlideOut");
		titleBarLabel.text = changeTitleTo;
		animation.Play("TitleBarSlideIn");
	}
}
