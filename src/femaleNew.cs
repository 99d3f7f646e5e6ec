using UnityEngine;

/// <summary>
/// Handles the "Female" button: creates the female avatar and shows the style menu.
/// </summary>
public class femaleNew : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Function OnClick()
	// This function determine action for click event to "Female" button
	private void OnClick()
	{

		GameObject avatarEditor= GameObject.Find("/GameObject");
		AvatarCustomization ac = (AvatarCustomization)avatarEditor.GetComponent("AvatarCustomization");
		// true selects the female avatar; back0 later looks for "Avatar1(Clone)" to remove it.
		ac.create(true);
		
		// Both gender buttons are hidden so only one avatar can be created at a time.
		GameObject MB= GameObject.Find("/UI Root (2D)/AnchorC/Panel/MaleButton");
		MB.SetActive(false);
		GameObject FB= GameObject.Find("/UI Root (2D)/AnchorC/Panel/FemaleButton");
		FB.SetActive(false);
		
		AvatarCustomization.styleButton.SetActive(true);

        AvatarCustomization.featuresButton.SetActive(true);
		
		AvatarCustomization.backButton0.SetActive(true);
      
		AvatarCustomization.saveButton.SetActive(true);

	}
}
