/*
 * Steps the avatar editor's menus back one level per click, deciding where it is from which of
 * AvatarCustomization's shared static buttons is active. From the eyes or top submenu it returns
 * to the style and features choice. From that choice it destroys the avatar, clears its created
 * flag, sends "delete" to the editor object and shows the gender buttons again. From the gender
 * screen it stores default avatar data if none exists, then loads the main menu.
 */
using UnityEngine;

public class back0 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Function OnClick
	// This function determine action for click event to "Back0" button
	private void OnClick()
	{
		// The first active button set wins, so the two submenus are tested before the style level
		// and the gender screen last.
		if (AvatarCustomization.eyesButton.activeSelf){
			AvatarCustomization.eyesButton.SetActive(false);
			AvatarCustomization.hairButton.SetActive(false);
			AvatarCustomization.faceButton.SetActive(false);
			AvatarCustomization.slider.SetActive(false);
			AvatarCustomization.imagecolor.SetActive(false);
			AvatarCustomization.styleButton.SetActive(true);
			AvatarCustomization.featuresButton.SetActive(true);					
		}else if (AvatarCustomization.topButton.activeSelf){
			AvatarCustomization.topButton.SetActive(false);
			AvatarCustomization.bottomButton.SetActive(false);
			AvatarCustomization.shoesButton.SetActive(false);
			AvatarCustomization.slider.SetActive(false);
			AvatarCustomization.imagecolor.SetActive(false);
			AvatarCustomization.styleButton.SetActive(true);
			AvatarCustomization.featuresButton.SetActive(true);
		}else if (AvatarCustomization.styleButton.activeSelf){
			AvatarCustomization.featuresButton.SetActive(false);	
			AvatarCustomization.saveButton.SetActive(false);
			AvatarCustomization.styleButton.SetActive(false);
			AvatarCustomization.backButton0.SetActive(true);	
            // The female clone is tried first, otherwise the male one; clearing the matching
            // created flag stops slideNew from applying slider colours.
            GameObject avatar = GameObject.Find("Avatar1(Clone)");
            if (avatar != null)
            {
                Destroy(avatar);
                AvatarCustomization.femalecreated=false;
            }
            else
            {
                avatar = GameObject.Find("Avatar0(Clone)");
                Destroy(avatar);
                AvatarCustomization.malecreated=false;
            } 
            // Resets the picks, as create does when it erases an avatar.
            GameObject.Find("/GameObject").SendMessage("delete");
			AvatarCustomization.maleButton.SetActive(true);
			AvatarCustomization.femaleButton.SetActive(true);				
		}else if (AvatarCustomization.backButton0.activeSelf){
			check_avatar_created();
		 Application.LoadLevel("MainMenu");	
		}
	}
	
	// Function check_avatar_created
	// Builds default avatar and material values when none are stored in "PlayerPrefsX".
	private void check_avatar_created()
	{
		// An empty array means nothing is stored yet: six avatar values of 0 and six material
		// values of 1 are written, and existing arrays are left as they are.
		if (PlayerPrefsX.GetIntArray("avatar").Length == 0)
		{
		int[] avatar = new int[6] { 0,0,0,0,0,0 };
		PlayerPrefsX.SetIntArray("avatar", avatar);
		}
		
		if (PlayerPrefsX.GetIntArray("materials").Length == 0)
		{
		int[] materials = new int[6] { 1,1,1,1,1,1 };			
		PlayerPrefsX.SetIntArray("materials", materials);
		}
	}
}
