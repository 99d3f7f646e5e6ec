/*
 * On click, restores a saved avatar. It swaps the gender choice for the editing buttons and
 * creates the saved gender's avatar if it is not already shown. It then copies the stored picks
 * into AvatarCustomization's statics and reapplies parts and materials. Allocations must follow
 * create, because create resets the picks whenever it erases an avatar.
 */
using UnityEngine;

public class LoadAvatar: MonoBehaviour {
	void Start () {
	}
	
	private void Allocations(){
		// Reads both arrays as stored, or the starting picks when nothing is saved; the avatar is
		// not rebuilt until refresh_parts runs.
		int[] LoadA=PlayerPrefsX.GetIntArray("avatar",0,6);
		AvatarCustomization.current_hair=LoadA[0];
		AvatarCustomization.current_top=LoadA[1];
		AvatarCustomization.current_pants=LoadA[2];
		AvatarCustomization.current_shoes=LoadA[3];
		AvatarCustomization.current_face=LoadA[4];
		AvatarCustomization.current_eyes=LoadA[5];
		int[] LoadMaterial=PlayerPrefsX.GetIntArray("materials",1,6);
		AvatarCustomization.current_material_hair=LoadMaterial[0];
		AvatarCustomization.current_material_top=LoadMaterial[1];
		AvatarCustomization.current_material_pants=LoadMaterial[2];
		AvatarCustomization.current_material_shoes=LoadMaterial[3];
		AvatarCustomization.current_material_face=LoadMaterial[4];
		AvatarCustomization.current_material_eyes=LoadMaterial[5];
	}
	
	void OnClick(){
		// Expects the AvatarCustomization component on a root object named GameObject.
		GameObject avatarEditor= GameObject.Find("/GameObject");
		AvatarCustomization AC=avatarEditor.GetComponent<AvatarCustomization>();
		// Menus only switch while the gender buttons still show, so a second load leaves them as
		// they are.
		if(AvatarCustomization.maleButton.activeSelf){AvatarCustomization.maleButton.SetActive(false);AvatarCustomization.femaleButton.SetActive(false);AvatarCustomization.featuresButton.SetActive(true);
			AvatarCustomization.styleButton.SetActive(true);AvatarCustomization.backButton0.SetActive(true);AvatarCustomization.saveButton.SetActive(true);}
		
		// GetInt returns 0 for a missing key, so with nothing saved the male avatar is loaded.
		int femaleormale=PlayerPrefs.GetInt("femaleormale");
		if(femaleormale==1){
		//Load female
			if(!AvatarCustomization.femalecreated){AC.create(true);}
			Allocations();}
		else{
		//Load male
			if(!AvatarCustomization.malecreated){AC.create(false);}
			Allocations();
		}
	
		// Shows the loaded variants first and then applies their materials.
		AC.refresh_parts();
		AC.refresh_materials();
	}
}
