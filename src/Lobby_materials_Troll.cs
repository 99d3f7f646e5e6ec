/*
 * Skins the lobby's child GUITexture objects at Start. Each inspector texture that is set replaces
 * the texture of its named child. When showLabels is false, each button's Label child is hidden.
 * The state methods only log.
 */
using UnityEngine;

public class Lobby_materials_Troll : MonoBehaviour {

	public Texture background;
	
	public Texture refreshButton;
	public Texture resetButton;
	public Texture startServerButton;
	
	public Texture hostsButtons;
	
	public bool showLabels = false;
	
	GUITexture hostButtonTexture;
	GUITexture joinButtonTexture;
	
	
	GUITexture resetButtonTexture;
	GUITexture loadingBackgroundTexture;
	GUITexture backgroundTexture;
	
	// Use this for initialization
	void Start () {
	
			//background
			if(background != null){
				// Needs a child named exactly Background with a GUITexture, and the lookup runs
				// only when a background texture is assigned.
				Transform backgroundTransform = gameObject.transform.FindChild("Background");
				backgroundTransform.gameObject.GetComponent<GUITexture>().texture = background;
			}
			
			// Button Refresh List
			Transform button = transform.FindChild("Button Refresh ServerList");	
			if(refreshButton != null){
												
				button.gameObject.GetComponent<GUITexture>().texture = refreshButton;
			}
			// Label hiding reuses the same child lookup as the texture swap, so each named button
			// child must exist even when no texture is assigned.
			if(showLabels == false){
				button.transform.FindChild("Label").gameObject.SetActive(false);
			}
			
			//Button Reset
			button = transform.FindChild("Button Reset");
			if(resetButton != null){
				button.gameObject.GetComponent<GUITexture>().texture = resetButton;
			}
			if(showLabels == false){
				button.transform.FindChild("Label").gameObject.SetActive(false);
			}
			
			//Button Start Server
			button = transform.FindChild("Button Start Server");
			if(startServerButton != null){
				button.gameObject.GetComponent<GUITexture>().texture = startServerButton;
			}
			if(showLabels == false){
				button.transform.FindChild("Label").gameObject.SetActive(false);
			}
			
			//hosts buttons
			FindTextures();
	}
	
	void FindTextures(){
	}
	
	public void IsHosting (){
		Debug.Log("IsHosting State Change");
	}
	public void IsJoining (){
		Debug.Log("IsJoining State Change");
    }
	public void IsReset (){
		Debug.Log("IsReset State Change");
    }
}
