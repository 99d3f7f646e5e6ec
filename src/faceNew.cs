using UnityEngine;

/// <summary>
/// Handles the face button in the features menu.
/// </summary>
public class faceNew : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Function OnClick
	// This function handle switching face and change the slide bar value	
	private void OnClick()
	{
        GameObject avatarEditor = GameObject.Find("/GameObject");
        AvatarCustomization ac = avatarEditor.GetComponent<AvatarCustomization>();
        ac.change_face();
		
		// change the current_part to face
        AvatarCustomization.current_part = 4;
		
		// change the slide bar, get the face material value and change the slidebar value.
        GameObject GOsb = GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ColorSlider");
        UISlider UIS = GOsb.GetComponent<UISlider>();
        // Syncs the slider to the stored face colour before slideNew reads it next frame.
        UIS.sliderValue = ac.value_slider_material(AvatarCustomization.current_material_face);
       
	}
}
