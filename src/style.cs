using UnityEngine;

/// <summary>
/// Opens the style submenu (top, bottom, shoes) with the top selected by default.
/// </summary>
public class style : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Function OnClick()
	// This function determine action for click event for "style" button.
	// In this method we change the icon of part clothes and we change the color of sliderbar
	private void OnClick()
	{
		// Hides the style/features choice so back0 sees topButton active and returns from this
		// level.
		AvatarCustomization.styleButton.SetActive(false);	
		AvatarCustomization.featuresButton.SetActive(false);	
		AvatarCustomization.topButton.SetActive(true);
		AvatarCustomization.bottomButton.SetActive(true);
		AvatarCustomization.shoesButton.SetActive(true);
		AvatarCustomization.slider.SetActive(true);
		AvatarCustomization.imagecolor.SetActive(true);
		
			
		GameObject avatarEditor = GameObject.Find("/GameObject");
		AvatarCustomization ac = (AvatarCustomization)avatarEditor.GetComponent("AvatarCustomization");
		
		// change the current_part to top
		AvatarCustomization.current_part = 1;
		
		// change the slide bar, get the top material value and change the slidebar value.
		GameObject GOsb = GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ColorSlider");
		UISlider UIS = GOsb.GetComponent<UISlider>();
		// Syncs the slider to the top colour so slideNew does not recolour it with a leftover
		// value.
		UIS.sliderValue = ac.value_slider_material(AvatarCustomization.current_material_top);
	}	
}
