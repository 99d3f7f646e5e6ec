using UnityEngine;

/// <summary>
/// Handles the eyes button in the features menu.
/// </summary>
public class eyesNew : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Function OnClick
	// This function handle switching eyes and change the slide bar value
	private void OnClick()
	{
        GameObject avatarEditor = GameObject.Find("/GameObject");
        AvatarCustomization ac = avatarEditor.GetComponent<AvatarCustomization>();
        ac.change_eyes();
		
		// change the current_part to eyes
        AvatarCustomization.current_part = 5;

		// change the slide bar, get the eyes material value and change the slidebar value.
        GameObject GOsb = GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ColorSlider");
        UISlider UIS = GOsb.GetComponent<UISlider>();
        // Syncs the slider to the stored eyes colour before slideNew reads it next frame.
        UIS.sliderValue = ac.value_slider_material(AvatarCustomization.current_material_eyes);
       
	}
}
