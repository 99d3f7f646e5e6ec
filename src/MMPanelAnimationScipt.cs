/*
 * Moves a menu panel off and on screen in response to messages. movePanelAway plays slide-off
 * clips on the background and the listed buttons, and after one second a coroutine shifts the
 * holder by (2000, 2000) and replays the slide-on clips so the panel is ready for next time.
 * movePanelIn shifts it back and plays the slide-on clips. Clip names are the object's name plus a
 * suffix, and empty button slots are skipped.
 */
using UnityEngine;
using System.Collections;

public class MMPanelAnimationScipt : MonoBehaviour {
	public GameObject panelBackground;
		
	public GameObject[] buttonsArray = new GameObject[5];
	string panelOnScreen;
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Sent by PlayOfflineButtonScript: its panel is on screen and the background has slid off.
	/// </summary>
	void SetOnScreen(string buttonName){
		panelOnScreen = buttonName;
	}
	
	void movePanelAway(){
		// A panel opened by PlayOfflineButtonScript already has its background off screen, so only
		// the buttons slide and the mark is cleared.
		if(panelOnScreen != null){
			panelOnScreen = null;
			movePanelWithoutBackgroundAway();
			return;
		}
		
		panelBackground.animation.Play(panelBackground.name + "PanelSlideOff");
		
		for(int buttonNumber = 0; buttonNumber < 5; buttonNumber++){
			if(buttonsArray[buttonNumber] != null){
				buttonsArray[buttonNumber].animation.Play(
			buttonsArray[buttonNumber].name + "SlideOff");
			}
		}
		StartCoroutine(movePanelHolderAway());
			
	}
	
	void movePanelWithoutBackgroundAway(){
		for(int buttonNumber = 0; buttonNumber < 5; buttonNumber++){
			if(buttonsArray[buttonNumber] != null){
				buttonsArray[buttonNumber].animation.Play(
			buttonsArray[buttonNumber].name + "SlideOff");
			}
		}
		StartCoroutine(movePanelHolderAway());
			
	}
	
	
	IEnumerator movePanelHolderAway(){
		yield return new WaitForSeconds(1);
		transform.localPosition = transform.localPosition + new Vector3(2000,2000);

		
		panelBackground.animation.Play(panelBackground.name + "PanelSlideOn");
		
		int  cnt = 0;
		while(cnt < 5){
			if(buttonsArray[cnt] != null){
				buttonsArray[cnt].animation.Play(buttonsArray[cnt].name + "SlideOn");
			
			}
			cnt ++;
		}
	}
	
	void movePanelIn(){
		transform.localPosition = transform.localPosition - new Vector3(2000,2000);
		panelBackground.animation.Play(panelBackground.name + "PanelSlideOn");
		
		for(int cnt = 0; cnt < 5; cnt++){
			if(buttonsArray[cnt] != null){
				buttonsArray[cnt].animation.Play(buttonsArray[cnt].name + "SlideOn");
		}
		
	}
		
	}
}
