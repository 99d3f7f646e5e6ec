using UnityEngine;
using System.Collections;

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
		StartCoroutine(PlayAnimation(panelName));
	}
	
	/// <summary>
	/// The title slides out, and once that clip has played the new text slides in.
	/// </summary>
	IEnumerator PlayAnimation(string changeTitleTo){
		animation.Play("TitleBarSlideOut");
		yield return new WaitForSeconds(animation["TitleBarSlideOut"].length);
		titleBarLabel.text = changeTitleTo;
		animation.Play("TitleBarSlideIn");
	}
}
