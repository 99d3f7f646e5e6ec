/*
 * On click, stores the six part variants and six material picks from AvatarCustomization's statics
 * as two int arrays, plus a gender flag. The arrays use the same hair, top, pants, shoes, face,
 * eyes order that LoadAvatar reads back.
 */
using UnityEngine;

public class SaveAvatar : MonoBehaviour {

	void Start () {	
	}
	
	void OnClick(){
		//Save Avatar
		int[] saveA=new int[6];
		saveA[0]=AvatarCustomization.current_hair;
		saveA[1]=AvatarCustomization.current_top;
		saveA[2]=AvatarCustomization.current_pants;
		saveA[3]=AvatarCustomization.current_shoes;
		saveA[4]=AvatarCustomization.current_face;
		saveA[5]=AvatarCustomization.current_eyes;
		PlayerPrefsX.SetIntArray("avatar",saveA);
		//Save Material
		int[] saveMaterial=new int[6];
		saveMaterial[0]=AvatarCustomization.current_material_hair;
		saveMaterial[1]=AvatarCustomization.current_material_top;
		saveMaterial[2]=AvatarCustomization.current_material_pants;
		saveMaterial[3]=AvatarCustomization.current_material_shoes;
		saveMaterial[4]=AvatarCustomization.current_material_face;
		saveMaterial[5]=AvatarCustomization.current_material_eyes;
		PlayerPrefsX.SetIntArray("materials",saveMaterial);
		
		// Writes 0 whenever the female avatar is not shown, including when no avatar exists at
		// all.
		if(AvatarCustomization.femalecreated){
			PlayerPrefs.SetInt("femaleormale",  1);
		}else{
			PlayerPrefs.SetInt("femaleormale",  0);
		}
	}
	
}
