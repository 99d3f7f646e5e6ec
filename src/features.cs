using UnityEngine;

/// <summary>
/// Opens the features submenu (eyes, hair, face) with hair selected by default.
/// </summary>
public class features : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Function OnClick
	// This function determine action for click event for "features" button
	private void OnClick()
	{
		// Hides the style/features choice so back0 sees eyesButton active and returns from this
		// level.
		AvatarCustomization.featuresButton.SetActive(false);
		AvatarCustomization.styleButton.SetActive(false);
		AvatarCustomization.eyesButton.SetActive(true);
		AvatarCustomization.hairButton.SetActive(true);
		AvatarCustomization.faceButton.SetActive(true);
		AvatarCustomization.slider.SetActive(true);
		AvatarCustomization.imagecolor.SetActive(true);

        GameObject avatarEditor= GameObject.Find("/GameObject");
        AvatarCustomization ac = avatarEditor.GetComponent<AvatarCustomization>();
		
		// change the current_part to hair
        AvatarCustomization.current_part = 0;
		
		// change the slide bar, get the hair material value and change the slidebar value.
        GameObject GOsb = GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ColorSlider");
        UISlider UIS = GOsb.GetComponent<UISlider>();
        // Syncs the slider to the hair colour so slideNew does not recolour hair with a leftover
        // value.
        UIS.sliderValue = ac.value_slider_material(AvatarCustomization.current_material_hair);
	}
}
