/*
 * One entry in the room list. refreshServerList gives it a RoomInfo and an index, it shows the
 * room name, and a click joins that room.
 */
using UnityEngine;

public class ServerButtonsMenu : MonoBehaviour {
	private int id;
	public UILabel title;
	public UILabel description;
	public UISprite passwd;
	public UISprite image;
	
	private RoomInfo game;
	
	
	
	void Awake() {
		
	}
	
	void Start () {
	}
	
	void Update () {
	
	}
	
	void OnClick(){
		print(""+id);
		
		// game is null until setHostData has been called.
		PhotonNetwork.JoinRoom(game);
		
	}
	
	public void setId(int num){
		id = num;
	}
	
	public void setHostData(RoomInfo g){
		game = g;
	
		title.text = game.name;
	}
}
