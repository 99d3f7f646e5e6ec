using UnityEngine;

/// <summary>
/// Handles the bottom (pants) button in the style menu.
/// </summary>
public class bottomNew : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Function OnClick
	// This function handle switching bottom, change the slide bar value and handles animation.
	private void OnClick()
	{
        GameObject avatarEditor = GameObject.Find("/GameObject");
        AvatarCustomization ac = avatarEditor.GetComponent<AvatarCustomization>();
        ac.change_pants();
		
		// change the current_part to pants
		AvatarCustomization.current_part = 2;		
		
		// change the slide bar, get the pants material value and change the slidebar value.
		GameObject GOsb = GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ColorSlider");
		UISlider UIS = GOsb.GetComponent<UISlider>();
		// Moves the slider to the stored pants colour so the next frame's slideNew update keeps it
		// rather than overwriting it.
		UIS.sliderValue = ac.value_slider_material(AvatarCustomization.current_material_pants);
       
		// get avatar object and run animation
        GameObject avatar;
        // Picks the clone that matches the gender chosen in femaleNew or maleNew.
        if (AvatarCustomization.femalecreated)
            avatar = GameObject.Find("Avatar1(Clone)");
        else
            avatar = GameObject.Find("Avatar0(Clone)");


        avatar.animation.Play("item_pants");
        // Layer 1 plays the clothing clip above the idle loop; WrapMode.Once lets it end and leave
        // idle1 looping.
        avatar.animation["item_pants"].layer = 1;
        avatar.animation.CrossFade("item_pants", 0.6f);
        avatar.animation["item_pants"].wrapMode = WrapMode.Once;
        avatar.animation.Play("idle1");
        avatar.animation["idle1"].wrapMode = WrapMode.Loop;
        
	}
}
