/*
 * Loads the AvatarCustomization scene when clicked.
 */
using UnityEngine;

public class newAvatarButton : MonoBehaviour {

	void OnClick(){
		Application.LoadLevel("AvatarCustomization");
	}
}
