using UnityEngine;

/// <summary>
/// Applies the colour slider to the selected part every frame.
/// </summary>
public class slideNew: MonoBehaviour 
{
	
    void Start() {
    }
  
    // Handle update value of the slide color by part
    // The method is called once per frame
    // This method check if an avatar has been created and
    // get the slide value from the color slide the color on the part   
   void Update () {	
		// Skipped until an avatar exists; back0 clears these flags when it removes the avatar.
		if((AvatarCustomization.femalecreated||AvatarCustomization.malecreated)){
			GameObject sb= GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ColorSlider");
            GameObject avatarEditor = GameObject.Find("/GameObject");
            AvatarCustomization ac = avatarEditor.GetComponent<AvatarCustomization>();
            UISlider UIS = sb.GetComponent<UISlider>();
            // Part indices: 0 hair, 1 top, 2 pants, 3 shoes, 4 face, 5 eyes; other values change
            // nothing.
            switch (AvatarCustomization.current_part) {
                case 0:              
                    // The material is set every frame from the slider, so buttons must set the
                    // slider to the part's stored colour when switching parts.
                    ac.change_material_hair(UIS.sliderValue);
                    break;
                case 1:                   
                    ac.change_material_top(UIS.sliderValue);
                    break;
                case 2:
                    ac.change_material_pants(UIS.sliderValue);
                    break;
                case 3:
                    ac.change_material_shoes(UIS.sliderValue);
                    break;
                case 4:
                    ac.change_material_face(UIS.sliderValue);
                    break;
                case 5:
                    ac.change_material_eyes(UIS.sliderValue);
                    break;
            }
       	} 
	}//Update is finished
}
