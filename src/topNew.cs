using UnityEngine;

/// <summary>
/// Handles the top (shirt) button in the style menu.
/// </summary>
public class topNew : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Function OnClick
	// This function handle switching top, change the slide bar value and handles animation.
	private void OnClick()
	{
        GameObject avatarEditor = GameObject.Find("/GameObject");
        AvatarCustomization ac = avatarEditor.GetComponent<AvatarCustomization>();
        ac.change_top();
		
		// change the current_part to top
        AvatarCustomization.current_part = 1;
		
		// change the slide bar, get the top material value and change the slidebar value.
        GameObject GOsb = GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ColorSlider");
        UISlider UIS = GOsb.GetComponent<UISlider>();
        // Syncs the slider to the stored top colour before slideNew reads it next frame.
        UIS.sliderValue = ac.value_slider_material(AvatarCustomization.current_material_top);
       
		// get avatar object and run animation
        GameObject avatar;
        if (AvatarCustomization.femalecreated)
            avatar = GameObject.Find("Avatar1(Clone)");
        else
            avatar = GameObject.Find("Avatar0(Clone)");

        avatar.animation.Play("item_shirt");
        // Layer 1 plays the shirt clip above the idle loop; WrapMode.Once lets it end and leave
        // idle1 looping.
        avatar.animation["item_shirt"].layer = 1;
        avatar.animation.CrossFade("item_shirt", 0.6f);
        avatar.animation["item_shirt"].wrapMode = WrapMode.Once;
        avatar.animation.Play("idle1");
        avatar.animation["idle1"].wrapMode = WrapMode.Loop;
        
	}
}
