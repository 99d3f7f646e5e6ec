using UnityEngine;

public class TitleBarAnimationScript : MonoBehaviour {
	
	public UILabel titleBarLabel;
	
	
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
