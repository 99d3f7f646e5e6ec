using UnityEngine;

/// <summary>
/// Handles the shoes button in the style menu.
/// </summary>
public class shoesNew : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Function OnClick
	// This function handle switching shoes and change the slide bar value.
	private void OnClick()
	{
        GameObject avatarEditor = GameObject.Find("/GameObject");
        AvatarCustomization ac = avatarEditor.GetComponent<AvatarCustomization>();
        ac.change_shoes();
		
		// change the current_part to shoes
        AvatarCustomization.current_part = 3;
		
		// change the slide bar, get the shoes material value and change the slidebar value.
        GameObject GOsb = GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ColorSlider");
        UISlider UIS = GOsb.GetComponent<UISlider>();
        // Syncs the slider to the stored shoes colour before slideNew reads it next frame.
        UIS.sliderValue = ac.value_slider_material(AvatarCustomization.current_material_shoes);
       
		// get avatar object and run animation
        GameObject avatar;
        if (AvatarCustomization.femalecreated)
            avatar = GameObject.Find("Avatar1(Clone)");
        else
            avatar = GameObject.Find("Avatar0(Clone)");

       
        avatar.animation.Play("item_boots");
        // Layer 1 plays the boots clip above the idle loop; WrapMode.Once lets it end and leave
        // idle1 looping.
        avatar.animation["item_boots"].layer = 1;
        avatar.animation.CrossFade("item_boots", 0.6f);
        avatar.animation["item_boots"].wrapMode = WrapMode.Once;
        avatar.animation.Play("idle1");
        avatar.animation["idle1"].wrapMode = WrapMode.Loop;

	}
}
