using UnityEngine;

/// <summary>
/// Handles the hair button in the features menu.
/// </summary>
public class hairNew : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Function OnClick
	// This function handle switching hair	
	private void OnClick()
	{
        GameObject avatarEditor= GameObject.Find("/GameObject");		
        AvatarCustomization ac = avatarEditor.GetComponent<AvatarCustomization>();
        ac.change_hair();
		
		// change the current_part to hair
		AvatarCustomization.current_part = 0;
		       
		// change the slide bar, get the hair material value and change the slidebar value.
        GameObject GOsb = GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ColorSlider");
        UISlider UIS = GOsb.GetComponent<UISlider>();
        // Syncs the slider to the stored hair colour before slideNew reads it next frame.
        UIS.sliderValue = ac.value_slider_material(AvatarCustomization.current_material_hair);
	}
}
