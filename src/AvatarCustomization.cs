/*
 * Builds a male or female avatar from a prefab, shows one of two mesh variants per body part, and
 * colours each part with one of nine materials chosen by a 0 to 1 slider. The picks live in public
 * static fields, so LoadAvatar and SaveAvatar can read and write them without a reference. The
 * same statics hold the menu buttons that Start finds and hides. create must run before the other
 * public methods, because it fills the per-part element arrays that check_currents, refresh_parts,
 * refresh_materials and the change_ methods index. The TexturesMaterials object made in Start
 * supplies every material and preview sprite name.
 */
using UnityEngine;

public class AvatarCustomization : MonoBehaviour {
	
	//Constants
	private const int HAIR=0; private const int TOP=1; private const int SHOE=3; private const int PANT=2; private const int FACE=4; private const int EYE=5; private const int MAX_ELEMENTS=2; private const int MAX_PARTS=6; 
	private const int MAX_MATERIALS=10; private const int MATERIALS_ELEMENT=4;
	
	//Variables
	public GameObject malePref; public GameObject femalePref;
	
	//Currents
	public static int current_hair=0; public static int current_top; public static int current_pants; public static int current_shoes; public static int current_face; public static int current_eyes;
	/// <summary>
	/// Selected material per part, from 0 to 8. Together with the variant fields on the line above,
	/// these are the values SaveAvatar writes and LoadAvatar restores.
	/// </summary>
	public static int current_material_hair; public static int current_material_top; public static int current_material_pants; public static int current_material_shoes; public static int current_material_face; public static int current_material_eyes;
	public static int current_part;
									
	//Buttons
	public static GameObject maleButton; public static GameObject femaleButton; public static GameObject featuresButton; public static GameObject styleButton;
	/// <summary>
	/// Kept static so other scripts such as LoadAvatar can show these buttons again after Start has
	/// hidden them.
	/// </summary>
	public static GameObject eyesButton; public static GameObject hairButton; public static GameObject faceButton; public static GameObject topButton; public static GameObject bottomButton; public static GameObject shoesButton;
	public static GameObject backButton0; public static GameObject backButton1; public static GameObject backButton2; public static GameObject slider; public static GameObject imagecolor;
	public static GameObject saveButton; public static GameObject loadButton;
	
	//Both Avatar Slots
	public static bool femalecreated; public static bool malecreated;
	
	//Arrays
	private GameObject[] ElementsH=new GameObject[MAX_ELEMENTS]; private GameObject[] ElementsT=new GameObject[MAX_ELEMENTS]; private GameObject[] ElementsP=new GameObject[MAX_ELEMENTS]; 
	private GameObject[] ElementsS=new GameObject[MAX_ELEMENTS]; private GameObject[] ElementsF=new GameObject[MAX_ELEMENTS]; private GameObject[] ElementsE=new GameObject[MAX_ELEMENTS]; 
	
	//Texture Material
	TexturesMaterials tM;
	
	void Update(){
	}
	
	/// <summary>
	/// tM is created here, so create and the slider callbacks must not run before Start.
	/// </summary>
	void Start(){
		//Get Buttons
		maleButton = GameObject.Find ("/UI Root (2D)/AnchorC/Panel/MaleButton");
		femaleButton = GameObject.Find ("/UI Root (2D)/AnchorC/Panel/FemaleButton");
		// Each button is found before it is hidden on the same line because GameObject.Find cannot
		// see inactive objects, so the cached static is the only later way to reach it. Male,
		// female, BackButton0 and Load stay visible as the opening menu.
		featuresButton = GameObject.Find ("/UI Root (2D)/AnchorTR/Panel/FeaturesButton"); featuresButton.SetActive(false);
		styleButton = GameObject.Find ("/UI Root (2D)/AnchorTR/Panel/StyleButton");styleButton.SetActive(false);
		eyesButton = GameObject.Find ("/UI Root (2D)/AnchorTR/Panel/EyesButton");eyesButton.SetActive(false);
		hairButton = GameObject.Find ("/UI Root (2D)/AnchorTR/Panel/HairButton");hairButton.SetActive(false);
		faceButton = GameObject.Find ("/UI Root (2D)/AnchorTR/Panel/FaceButton");faceButton.SetActive(false);
		topButton = GameObject.Find ("/UI Root (2D)/AnchorTR/Panel/TopButton");topButton.SetActive(false);
		bottomButton = GameObject.Find ("/UI Root (2D)/AnchorTR/Panel/BottomButton");bottomButton.SetActive(false);
		shoesButton = GameObject.Find ("/UI Root (2D)/AnchorTR/Panel/ShoesButton");shoesButton.SetActive(false);
		backButton0 = GameObject.Find ("/UI Root (2D)/AnchorB/Panel/BackButton0");
		slider=GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ColorSlider");slider.SetActive(false);
		imagecolor=GameObject.Find("/UI Root (2D)/AnchorTR/Panel/ImageColor"); imagecolor.SetActive(false);
		saveButton=GameObject.Find("/UI Root (2D)/AnchorB/Panel/SaveButton");saveButton.SetActive(false);
		loadButton=GameObject.Find("/UI Root (2D)/AnchorB/Panel/LoadButton");
		
		//Currents
		initialize_currents();	
		//TexturesMaterials
		tM=new TexturesMaterials();
	}
	
	/// <summary>
	/// Default picks are variant 0 and material 1 for every part; for hair that maps to material
	/// index 0*9+1 = 1.
	/// </summary>
	private void initialize_currents(){
		current_hair=0; current_top=0; current_pants=0; current_shoes=0; current_face=0; current_eyes=0;
		current_material_hair=1; current_material_top=1; current_material_pants=1; current_material_shoes=1; current_material_face=1; current_material_eyes=1;
	}
	
	/// <summary>
	/// Brings each shown part's material in line with the current picks, assigning only when the
	/// renderer's shared material differs. Hair, top, pants and shoes index materials as
	/// variant*9+material, so variant 1 with material 3 gives 12; face and eyes pass the material
	/// number alone. player is 1 for the female avatar and 0 otherwise, including when neither flag
	/// is set.
	/// </summary>
	private void check_currents(){
		int player=0;
		//Check current element with current material
		if(femalecreated){player=1;}
		else if(malecreated){player=0;}
		if(ElementsH[current_hair].renderer.sharedMaterial.name!=tM.returningMaterial(player,HAIR,current_hair*9+current_material_hair).name){ElementsH[current_hair].renderer.material=tM.returningMaterial(player,HAIR,current_hair*9+current_material_hair);}	
		if(ElementsT[current_top].renderer.sharedMaterial!=tM.returningMaterial(player,TOP,current_top*9+current_material_top)){ElementsT[current_top].renderer.material=tM.returningMaterial(player,TOP,current_top*9+current_material_top);}
		if(ElementsP[current_pants].renderer.sharedMaterial!=tM.returningMaterial(player,PANT,current_pants*9+current_material_pants)){ElementsP[current_pants].renderer.material=tM.returningMaterial(player,PANT,current_pants*9+current_material_pants);}
		if(ElementsS[current_shoes].renderer.sharedMaterial!=tM.returningMaterial(player,SHOE,current_shoes*9+current_material_shoes)){ElementsS[current_shoes].renderer.material=tM.returningMaterial(player,SHOE,current_shoes*9+current_material_shoes);}
		//Each element
		if(ElementsF[current_face].renderer.sharedMaterial!=tM.returningMaterial(player,FACE,current_material_face)){ElementsF[current_face].renderer.material=tM.returningMaterial(player,FACE,current_material_face);}
		if(ElementsE[current_eyes].renderer.sharedMaterial!=tM.returningMaterial(player,EYE,current_material_eyes)){ElementsE[current_eyes].renderer.material=tM.returningMaterial(player,EYE,current_material_eyes);}
		}
	
	/// <summary>
	/// Forgets the picks and the element references of the avatar being erased, so the next avatar
	/// starts from the defaults and never touches objects from the destroyed clone.
	/// </summary>
	private void delete(){initialize_currents();for(int i=0; i<MAX_ELEMENTS; i++){ElementsE[i]=null;ElementsF[i]=null;ElementsH[i]=null;ElementsP[i]=null; ElementsS[i]=null;ElementsT[i]=null;}}
		
	/// <summary>
	/// Works as a toggle per gender. Asking for the gender already shown erases it and creates
	/// nothing, while asking for the other gender erases the existing one and builds the new one.
	/// Any erase resets the picks through delete. Afterwards at most one of femalecreated and
	/// malecreated is true, and the female flag is checked first everywhere both are read.
	/// </summary>
	public void create(bool female){
		if(female){
			if(malecreated){//Erase male
				// DestroyImmediate removes the clone now rather than at frame end, so no lookup
				// later in this call can reach it. Unity names an instance after its prefab plus
				// "(Clone)", so these names only match while the male prefab is called Avatar0 and
				// the female one Avatar1.
				DestroyImmediate(GameObject.Find("Avatar0(Clone)"));
				delete(); malecreated=false;}
			if(femalecreated){//Erase female
				DestroyImmediate(GameObject.Find("Avatar1(Clone)"));
				delete(); femalecreated=false;
			}else{
			//Create The Avatar
			GameObject avatarC;
			// The avatar is spawned at a fixed point and then turned to face the main camera.
			avatarC =(GameObject)Instantiate(femalePref, new Vector3(0, 0.7f,-3), Quaternion.identity);
			//Avatar Looking	
			avatarC.transform.LookAt(Camera.mainCamera.transform.position);
			//Animations
			avatarC.animation.Play("Damage");
			// Damage runs once on layer 1, while Idle loops on the default layer. Starting Idle
			// therefore does not stop Damage, which plays over Idle until it ends.
			avatarC.animation["Damage"].layer = 1;
			avatarC.animation.CrossFade("Damage",0.6f);
			avatarC.animation["Damage"].weight = 1f;
			avatarC.animation["Damage"].wrapMode = WrapMode.Once;
			avatarC.animation.Play("Idle");
			avatarC.animation["Idle"].wrapMode = WrapMode.Loop;
			//Get Elements
			ElementsH[0]=GameObject.Find("/Avatar1(Clone)/hair-1");ElementsH[1]=GameObject.Find("/Avatar1(Clone)/hair-2");
			// These absolute paths reach into the clone just made. They must run before variant 1
			// is hidden further down, since Find skips inactive objects.
			ElementsT[0]=GameObject.Find("/Avatar1(Clone)/top-1");ElementsT[1]=GameObject.Find("/Avatar1(Clone)/top-2");
			ElementsP[0]=GameObject.Find("/Avatar1(Clone)/pants-1");ElementsP[1]=GameObject.Find("/Avatar1(Clone)/pants-2");
			ElementsS[0]=GameObject.Find("/Avatar1(Clone)/shoes-1");ElementsS[1]=GameObject.Find("/Avatar1(Clone)/shoes-2");
			ElementsF[0]=GameObject.Find("/Avatar1(Clone)/face-1");ElementsF[1]=GameObject.Find("/Avatar1(Clone)/face-2");
			// Eyes have a single object, so ElementsE[1] stays null and the hiding loops below
			// leave eyes out.
			ElementsE[0]=GameObject.Find("/Avatar1(Clone)/eyes");
			// The flag is set before check_currents so that it picks the female material set
			// (player 1).
			femalecreated=true;
			
			//Check for currents
			check_currents();
			
			//Deactive Elements
			for(int i=1; i<MAX_ELEMENTS; i++){ElementsH[i].SetActive(false);}
			// Together with the hair loop just above, these loops hide variant 1 of each part.
			// Variant 0 stays visible to match the default picks of 0.
			for(int i=1; i<MAX_ELEMENTS; i++){ElementsT[i].SetActive(false);}
			for(int i=1; i<MAX_ELEMENTS; i++){ElementsP[i].SetActive(false);}
			for(int i=1; i<MAX_ELEMENTS; i++){ElementsS[i].SetActive(false);}
			for(int i=1; i<MAX_ELEMENTS; i++){ElementsF[i].SetActive(false);}}
			
		}else{	
			if(femalecreated){//Erase female
				DestroyImmediate(GameObject.Find("Avatar1(Clone)"));
				delete(); femalecreated=false;}
			if(malecreated){//Erase male
				DestroyImmediate(GameObject.Find("Avatar0(Clone)"));
				delete(); malecreated=false;
			}else{
			//Create The Avatar
			GameObject avatarC;
			// Same steps as the female branch, with Avatar0 paths and the Walk clip in place of
			// Damage.
			avatarC =(GameObject)Instantiate(malePref, new Vector3(0, 0.7f,-3), Quaternion.identity);
			//Avatar Looking	
			avatarC.transform.LookAt(Camera.mainCamera.transform.position);	
			//Animations
			avatarC.animation.Play("Walk");
			avatarC.animation["Walk"].layer = 1;
			avatarC.animation.CrossFade("Walk",0.6f);
			avatarC.animation["Walk"].weight = 1f;
			avatarC.animation["Walk"].wrapMode = WrapMode.Once;
			avatarC.animation.Play("Idle");
			avatarC.animation["Idle"].wrapMode = WrapMode.Loop;
			//Get Elements
			ElementsH[0]=GameObject.Find("/Avatar0(Clone)/hair-1");ElementsH[1]=GameObject.Find("/Avatar0(Clone)/hair-2");
			ElementsT[0]=GameObject.Find("/Avatar0(Clone)/top-1");ElementsT[1]=GameObject.Find("/Avatar0(Clone)/top-2");
			ElementsP[0]=GameObject.Find("/Avatar0(Clone)/pants-1");ElementsP[1]=GameObject.Find("/Avatar0(Clone)/pants-2");
			ElementsS[0]=GameObject.Find("/Avatar0(Clone)/shoes-1");ElementsS[1]=GameObject.Find("/Avatar0(Clone)/shoes-2");
			ElementsF[0]=GameObject.Find("/Avatar0(Clone)/face-1");ElementsF[1]=GameObject.Find("/Avatar0(Clone)/face-2");
			ElementsE[0]=GameObject.Find("/Avatar0(Clone)/eyes");
			malecreated=true;
			
			//Check for currents
			check_currents();
			
			//Deactive Elements
			for(int i=1; i<MAX_ELEMENTS; i++){ElementsH[i].SetActive(false);}
			for(int i=1; i<MAX_ELEMENTS; i++){ElementsT[i].SetActive(false);}
			for(int i=1; i<MAX_ELEMENTS; i++){ElementsP[i].SetActive(false);}
			for(int i=1; i<MAX_ELEMENTS; i++){ElementsS[i].SetActive(false);}
			for(int i=1; i<MAX_ELEMENTS; i++){ElementsF[i].SetActive(false);}}
			
		}
	}
	
	//Return every slider value for each material
	public float value_slider_material(int current_material){
		// The inverse of material_value: returns a slider position inside that material's band.
		// For example, 4 gives 0.5, which material_value maps back to 4. Any number outside 0 to 8
		// gives 0, which maps to material 0.
		double value=0.0;
		if(current_material==0){
			value=0.1;
		}else if(current_material==1){
			value=0.2;
		}else if(current_material==2){
			value=0.3;
		}else if(current_material==3){
			value=0.4;
		}else if(current_material==4){
			value=0.5;
		}else if(current_material==5){
			value=0.6;
		}else if(current_material==6){
			value=0.7;
		}else if(current_material==7){
			value=0.8;
		}else if(current_material==8){
			value=0.99;
		}
		
		return (float)value;
	}
	
	//Set color by the slider value
	private int material_value(float color){
		// Splits 0 to 1 into nine bands about 0.111 wide; for example, 0.5 lies between 0.444 and
		// 0.555 and gives 4. Values above 1 fail every test and stay 0, as do negatives.
		int value=0;
		if(color<0.111){
			value=0;
		}else if (color<0.222){
			value=1;
		}else if(color<0.333){
			value=2;
		}else if (color<0.444){
			value=3;
		}else if(color<0.555){
			value=4;
		}else if (color<0.666){
			value=5;
		}else if(color<0.777){
			value=6;
		}else if(color<0.888){
			value=7;
		}else if(color<=1){
			value=8;
		}
		
		return value;
	}
	
	/// <summary>
	/// Slider callback: stores the band, reapplies materials through check_currents, then points
	/// the preview sprite at the matching miniature. It needs an avatar from create, because
	/// check_currents reads the element arrays.
	/// </summary>
	public void change_material_face(float color){
		//Get Image color
		UISprite sprite=imagecolor.GetComponent<UISprite>();
		current_material_face=material_value(color);
		check_currents();
		if(femalecreated){sprite.spriteName=tM.returningMiniature(1,FACE,current_material_face);
		}else if(malecreated){sprite.spriteName=tM.returningMiniature(0,FACE,current_material_face);}	
	}
	
	public void change_material_eyes(float color){
		UISprite sprite=imagecolor.GetComponent<UISprite>();
		current_material_eyes=material_value(color);
		check_currents();
		if(femalecreated){sprite.spriteName=tM.returningMiniature(1,EYE,current_material_eyes);
		}else if(malecreated){sprite.spriteName=tM.returningMiniature(0,EYE,current_material_eyes);}
	}
	
	/// <summary>
	/// The preview uses the same variant*9+material index as check_currents, so hair variant 1 with
	/// slider band 2 asks for miniature 11.
	/// </summary>
	public void change_material_hair(float color){
		UISprite sprite=imagecolor.GetComponent<UISprite>();
		current_material_hair=material_value(color);
		check_currents();
		if(femalecreated){sprite.spriteName=tM.returningMiniature(1,HAIR,current_hair*9+current_material_hair);
		}else if(malecreated){sprite.spriteName=tM.returningMiniature(0,HAIR,current_hair*9+current_material_hair);}
	}
		
	public void change_material_top(float color){	
		UISprite sprite=imagecolor.GetComponent<UISprite>();
		current_material_top=material_value(color);
		check_currents();
		if(femalecreated){sprite.spriteName=tM.returningMiniature(1,TOP,current_top*9+current_material_top);
		}else if(malecreated){sprite.spriteName=tM.returningMiniature(0,TOP,current_top*9+current_material_top);}
	}
	
	public void change_material_pants(float color){	
		UISprite sprite=imagecolor.GetComponent<UISprite>();
		current_material_pants=material_value(color);
		check_currents();
		if(femalecreated){sprite.spriteName=tM.returningMiniature(1,PANT,current_pants*9+current_material_pants);
		}else if(malecreated){sprite.spriteName=tM.returningMiniature(0,PANT,current_pants*9+current_material_pants);}
	}
	
	public void change_material_shoes(float color){	
		UISprite sprite=imagecolor.GetComponent<UISprite>();
		current_material_shoes=material_value(color);
		check_currents();
		if(femalecreated){sprite.spriteName=tM.returningMiniature(1,SHOE,current_shoes*9+current_material_shoes);
		}else if(malecreated){sprite.spriteName=tM.returningMiniature(0,SHOE,current_shoes*9+current_material_shoes);}
	}
	
	//Refresh parts of player
	public void refresh_parts(){
		// Shows only the current variant of each part except eyes, which have one variant. It is
		// meant for picks replaced from outside, as LoadAvatar does.
		for(int i=0; i<MAX_ELEMENTS; i++){ElementsH[i].SetActive(false);} ElementsH[current_hair].SetActive(true);
		for(int i=0; i<MAX_ELEMENTS; i++){ElementsT[i].SetActive(false);} ElementsT[current_top].SetActive(true);
		for(int i=0; i<MAX_ELEMENTS; i++){ElementsP[i].SetActive(false);} ElementsP[current_pants].SetActive(true);
		for(int i=0; i<MAX_ELEMENTS; i++){ElementsS[i].SetActive(false);} ElementsS[current_shoes].SetActive(true);
		for(int i=0; i<MAX_ELEMENTS; i++){ElementsF[i].SetActive(false);} ElementsF[current_face].SetActive(true);
	}
	
	//Refresh material of player
	public void refresh_materials(){
		// Unlike check_currents, this assigns every material without comparing first. It changes
		// nothing when neither avatar flag is set.
		if(femalecreated){ElementsF[current_face].renderer.material=tM.returningMaterial(1,FACE,current_material_face);}else if(malecreated){ElementsF[current_face].renderer.material=tM.returningMaterial(0,FACE,current_material_face);}
		if(femalecreated){ElementsE[current_eyes].renderer.material=tM.returningMaterial(1,EYE,current_material_eyes);}else if(malecreated){ElementsE[current_eyes].renderer.material=tM.returningMaterial(0,EYE,current_material_eyes);}
		if(femalecreated){ElementsH[current_hair].renderer.material=tM.returningMaterial(1,HAIR,current_hair*9+current_material_hair);}else if(malecreated){ElementsH[current_hair].renderer.material=tM.returningMaterial(0,HAIR,current_hair*9+current_material_hair);}
		if(femalecreated){ElementsT[current_top].renderer.material=tM.returningMaterial(1,TOP,current_top*9+current_material_top);}else if(malecreated){ElementsT[current_top].renderer.material=tM.returningMaterial(0,TOP,current_top*9+current_material_top);}
		if(femalecreated){ElementsP[current_pants].renderer.material=tM.returningMaterial(1,PANT,current_pants*9+current_material_pants);}else if(malecreated){ElementsP[current_pants].renderer.material=tM.returningMaterial(0,PANT,current_pants*9+current_material_pants);}
		if(femalecreated){ElementsS[current_shoes].renderer.material=tM.returningMaterial(1,SHOE,current_shoes*9+current_material_shoes);}else if(malecreated){ElementsS[current_shoes].renderer.material=tM.returningMaterial(0,SHOE,current_shoes*9+current_material_shoes);}
	}
				
	//Functions for each buttons

	public void change_hair(){
		// Steps to the next variant and wraps past MAX_ELEMENTS-1, so 0 goes to 1 and 1 goes back
		// to 0.
		current_hair++;
		if(current_hair>(MAX_ELEMENTS-1)){current_hair=0;}
		for (int i=0;i<MAX_ELEMENTS;i++){ElementsH[i].SetActive(false);}
		ElementsH[current_hair].SetActive(true);
		// The newly shown variant keeps the part's stored material pick, and check_currents
		// recolours it to match.
		check_currents();
	}
	
	public void change_top(){
		current_top++;
		if(current_top>(MAX_ELEMENTS-1)){current_top=0;}
		for (int i=0;i<MAX_ELEMENTS;i++){ElementsT[i].SetActive(false);}
		ElementsT[current_top].SetActive(true);
		check_currents();
	}
	
	public void change_pants(){	
		current_pants++;
		if(current_pants>(MAX_ELEMENTS-1)){current_pants=0;}
		for (int i=0;i<MAX_ELEMENTS;i++){ElementsP[i].SetActive(false);}
		ElementsP[current_pants].SetActive(true);
		check_currents();
	}
	
	public void change_shoes(){	
		current_shoes++;
		if(current_shoes>(MAX_ELEMENTS-1)){current_shoes=0;}
		for (int i=0;i<MAX_ELEMENTS;i++){ElementsS[i].SetActive(false);}
		ElementsS[current_shoes].SetActive(true);
		check_currents();
	}
	
	public void change_face(){
		// Face variants switch the same way, but the face material index does not depend on the
		// variant.
		current_face++;
		if(current_face>(MAX_ELEMENTS-1)){current_face=0;}
		for (int i=0;i<MAX_ELEMENTS;i++){ElementsF[i].SetActive(false);}
		ElementsF[current_face].SetActive(true);
		check_currents();
	}
	
	public void change_eyes(){
		
	}	
	
}
