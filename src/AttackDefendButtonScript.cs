/*
 * Greys its UIButton out on goDark, re-enables it on goBright, and on click sends tabClicked with
 * its own object name to thePanel.
 */
using UnityEngine;

public class AttackDefendButtonScript : MonoBehaviour {

	public GameObject thePanel;
	public UIButton theButton;
	
	void Awake () {
		theButton = GetComponent<UIButton>();
	}
	
	void goDark() {
		theButton.isEnabled = false;
	}
	
	void goBright() {
		theButton.isEnabled = true;
	}
	
	void OnClick() {
		thePanel.SendMessage("tabClicked", this.gameObject.name);
	}
}
