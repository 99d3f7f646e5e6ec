using UnityEngine;

public class BMBackToMainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
		
		void OnClick(){
				// The scene must be in the build settings under this exact name.
				Application.LoadLevel("MainMenu");
		}
}
