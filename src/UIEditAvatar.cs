using UnityEngine;

public class UIEditAvatar : MonoBehaviour {

	public GameObject[] theOtherButtons = new GameObject[3];
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick(){
		// Assumes all three buttons are assigned and each has a default clip.
		for (int i = 0; i < 3; i++){
			theOtherButtons[i].animation.Play();
		}
		print ("Play The Animations");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
