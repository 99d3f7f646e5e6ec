using UnityEngine;

/// <summary>
/// Applies inspector textures to the lobby buttons. A null texture leaves the child's existing one
/// in place.
/// </summary>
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
				Transform tmpBackground = gameObject.transform.FindChild("Background");
				tmpBackground.gameObject.GetComponent<GUITexture>().texture = background;
			}
			
			// Button Refresh List
			Transform tmp = transform.FindChild("Button Refresh ServerList");	
			if(refreshButton != null){
												
				tmp.gameObject.GetComponent<GUITexture>().texture = refreshButton;
			}
			// With showLabels false, each button's Label child is disabled, so only the texture
			// shows.
			if(showLabels == false){
				tmp.transform.FindChild("Label").gameObject.SetActive(false);
			}
			
			//Button Reset
			tmp = transform.FindChild("Button Reset");
			if(resetButton != null){
				tmp.gameObject.GetComponent<GUITexture>().texture = resetButton;
			}
			if(showLabels == false){
				tmp.transform.FindChild("Label").gameObject.SetActive(false);
			}
			
			//Button Start Server
			tmp = transform.FindChild("Button Start Server");
			if(startServerButton != null){
				tmp.gameObject.GetComponent<GUITexture>().texture = startServerButton;
			}
			if(showLabels == false){
				tmp.transform.FindChild("Label").gameObject.SetActive(false);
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
