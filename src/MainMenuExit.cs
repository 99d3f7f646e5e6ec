/*
 * Quits the application when clicked; the editor ignores Application.Quit.
 */
using UnityEngine;

public class MainMenuExit : MonoBehaviour {
	
	
	void OnClick(){
		Application.Quit ();
	}
}
