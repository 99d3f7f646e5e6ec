/*
 * Rebuilds the saved avatar on the main menu. Start reads the gender flag and the saved part and
 * material indices from player prefs, then instantiates the matching prefab and collects its
 * clothing child objects into per-slot arrays. It then shows the chosen variant in each slot and
 * gives it a material from TexturesMaterials. The current indices and gender flags are static, so
 * any script can read them and they outlive scene loads. Once an avatar exists, the Edit button
 * replaces the New button.
 */
using UnityEngine;

public class LoadSavedAvatar : MonoBehaviour {
	
	/// <summary>
	/// Slot ids passed to returningMaterial; their values match the order of the six saved integers
	/// read in Allocations (hair, top, pants, shoes, face, eyes).
	/// </summary>
	const int HAIR = 0, TOP = 1, SHOE = 3, PANT = 2, FACE = 4, EYE = 5;
	/// <summary>
	/// MAX_ELEMENTS sizes each slot array below, so every part index must be 0 or 1.
	/// </summary>
	const int MAX_ELEMENTS = 2, MAX_PARTS = 6, MAX_MATERIALS = 10;
	const int MATERIALS_ELEMENT = 4;
	/// <summary>
	/// One array per slot holding that slot's variant objects from the instantiated avatar, filled
	/// by create.
	/// </summary>
	GameObject[] ElementsH = new GameObject[MAX_ELEMENTS];
	GameObject[] ElementsT = new GameObject[MAX_ELEMENTS];
	GameObject[] ElementsP = new GameObject[MAX_ELEMENTS];
	GameObject[] ElementsS = new GameObject[MAX_ELEMENTS];
	GameObject[] ElementsF = new GameObject[MAX_ELEMENTS];
	GameObject[] ElementsE = new GameObject[MAX_ELEMENTS];
	public GameObject newAvatarButton, editAvatarButton;
	public GameObject malePref;
	public GameObject femalePref;
	public static int current_hair = 0, current_top = 0, current_pants = 0, current_shoes = 0, current_face = 0, current_eyes = 0;
	public static int current_material_hair = 0, current_material_top = 0, current_material_pants = 0, current_material_shoes = 0, current_material_face = 0, current_material_eyes = 0;
	public static int current_part;
	/// <summary>
	/// Set by create, which makes one true and the other false; the material calls use them to pick
	/// the male (0) or female (1) set.
	/// </summary>
	public static bool femalecreated;
	public static bool malecreated;
	TexturesMaterials tM;
	// Use this for initialization
	void Start () {

		// These paths must match the UI hierarchy; Find returns null otherwise and the SetActive
		// calls below would throw.
		newAvatarButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/MainMenuPanel/NewAvatar");
		editAvatarButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/MainMenuPanel/EditAvatar");
		newAvatarButton.SetActive (true);
		editAvatarButton.SetActive (false);
		// Order matters: the defaults come first and the saved values in Allocations overwrite
		// them, and tM must exist before GetSavedAvatar applies materials.
		initialize_currents ();
		tM = new TexturesMaterials ();
		Allocations ();
		GetSavedAvatar ();
	}
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Defaults are the first variant of every part and material 1; Start overwrites them straight
	/// away through Allocations.
	/// </summary>
	void initialize_currents(){
		current_hair = 0; current_top = 0; current_pants = 0; current_shoes = 0; current_face = 0; current_eyes = 0; 
		current_material_hair = 1; current_material_top = 1; 
		current_material_pants = 1; current_material_shoes = 1; current_material_face = 1; current_material_eyes = 1;
	}
	/// <summary>
	/// Reloads the saved indices, then assigns a material to the current variant of all six slots;
	/// player stays 0, the male set, when neither flag is set.
	/// </summary>
	void check_currents(){
		int player = 0;
		if (femalecreated) {
			player = 1;}
		else if (malecreated){
			player = 0;	}
				Allocations ();
		// Hair and clothing materials are indexed as part*9 + material, so hair variant 1 with
		// material 2 gives 11; face and eyes use the material index alone.
		ElementsH[current_hair].renderer.material = tM.returningMaterial(player, HAIR, current_hair*9+current_material_hair);
		ElementsT[current_top].renderer.material = tM.returningMaterial(player, TOP, current_top*9+current_material_top);
		ElementsP[current_pants].renderer.material = tM.returningMaterial(player, PANT, current_pants*9+current_material_pants);
		ElementsS[current_shoes].renderer.material = tM.returningMaterial(player, SHOE, current_shoes*9+current_material_shoes);
		ElementsF[current_face].renderer.material = tM.returningMaterial(player, FACE, current_material_face);
		ElementsE[current_eyes].renderer.material = tM.returningMaterial(player, EYE, current_material_eyes);	
	}
	/// <summary>
	/// Resets the indices and drops the references only; the avatar objects themselves stay in the
	/// scene.
	/// </summary>
	void delete(){
		initialize_currents ();
		for (int i = 0; i < MAX_ELEMENTS; i++)		{
			ElementsE[i] = null;
			ElementsF[i] = null;
			ElementsH[i] = null;
			ElementsP[i] = null;
			ElementsS[i] = null;
			ElementsT[i] = null;
		}
		
		
	}
	
	/// <summary>
	/// Spawns the female or male prefab, poses it and fills the slot arrays from its children; the
	/// two branches differ only in prefab, search path and which flag is set.
	/// </summary>
	public void create(bool female)
	{
		if (female == true){
		
		//Create a Object on that position and rotation
				
				
		GameObject player = (GameObject)Instantiate(femalePref, new Vector3(0.0f,0.7f,-3.0f), Quaternion.identity);
		
				newAvatarButton.SetActive (false);
				editAvatarButton.SetActive (true);
		
				// Idle is set to loop so the avatar keeps animating on the menu.
				player.animation.Play("Idle");
				player.animation["Idle"].wrapMode = WrapMode.Loop;
				
				Vector3 newScale = new Vector3(84.37f, 84.37f, 84.37f);
				// This position replaces the one given to Instantiate; the avatar is also scaled
				// up and turned 180 degrees about Y.
				Vector3 newPos = new Vector3(-1.07156f, -1.51400f, -1.66780f);
               	player.transform.localScale = newScale;
				player.transform.position = newPos;
				player.transform.eulerAngles = new Vector3(0, 180, 0);		
				
			
             	// Absolute paths work because Instantiate names the copy after the prefab with
             	// (Clone) appended; each slot takes its two variants as indices 0 and 1.
             	ElementsH[0] = GameObject.Find("/AvatarFemale(Clone)/hair-1");
				ElementsH[1] = GameObject.Find("/AvatarFemale(Clone)/hair-2");
			
				ElementsT[0] = GameObject.Find("/AvatarFemale(Clone)/top-1");
				ElementsT[1] = GameObject.Find("/AvatarFemale(Clone)/top-2");
			
				ElementsP[0] = GameObject.Find("/AvatarFemale(Clone)/pants-1");
				ElementsP[1] = GameObject.Find("/AvatarFemale(Clone)/pants-2");
			
				ElementsS[0] = GameObject.Find("/AvatarFemale(Clone)/shoes-1");
				ElementsS[1] = GameObject.Find("/AvatarFemale(Clone)/shoes-2");
			
				ElementsF[0] = GameObject.Find("/AvatarFemale(Clone)/face-1");
				ElementsF[1] = GameObject.Find("/AvatarFemale(Clone)/face-2");	
			
				// Eyes have one object, so only index 0 is filled and ElementsE[1] stays null.
				ElementsE[0] = GameObject.Find("/AvatarFemale(Clone)/eyes");	
				
				femalecreated = true;
				malecreated = false;
						
		}else {
			//Create a Object on that position and rotation
				
		GameObject player = (GameObject)Instantiate(malePref, new Vector3(0.0f,0.7f,-3.0f), Quaternion.identity);
		
				newAvatarButton.SetActive (false);
				editAvatarButton.SetActive (true);
		
				player.animation.Play("Idle");
				player.animation["Idle"].wrapMode = WrapMode.Loop;
				
				Vector3 newScale = new Vector3(84.37f, 84.37f, 84.37f);
				Vector3 newPos = new Vector3(-1.07156f, -1.51400f, -1.66780f);
               	player.transform.localScale = newScale;
				player.transform.position = newPos;
				player.transform.eulerAngles = new Vector3(0, 180, 0);		
				
			
             	// Same lookups under the male instance's name.
             	ElementsH[0] = GameObject.Find("/Avatar0(Clone)/hair-1");
				ElementsH[1] = GameObject.Find("/Avatar0(Clone)/hair-2");
			
				ElementsT[0] = GameObject.Find("/Avatar0(Clone)/top-1");
				ElementsT[1] = GameObject.Find("/Avatar0(Clone)/top-2");
			
				ElementsP[0] = GameObject.Find("/Avatar0(Clone)/pants-1");
				ElementsP[1] = GameObject.Find("/Avatar0(Clone)/pants-2");
			
				ElementsS[0] = GameObject.Find("/Avatar0(Clone)/shoes-1");
				ElementsS[1] = GameObject.Find("/Avatar0(Clone)/shoes-2");
			
				ElementsF[0] = GameObject.Find("/Avatar0(Clone)/face-1");
				ElementsF[1] = GameObject.Find("/Avatar0(Clone)/face-2");			
			
				ElementsE[0] = GameObject.Find("/Avatar0(Clone)/eyes");	
				
				malecreated = true;
				femalecreated = false;
			
			}
		
	}
	
	 void Allocations(){
	// With nothing saved yet, every part and material index is 0.
	int[] savedParts = PlayerPrefsX.GetIntArray("avatar", 0, MAX_PARTS);
	current_hair = savedParts[0];
	current_top = savedParts[1];
	current_pants = savedParts[2];
	current_shoes = savedParts[3];
	current_face = savedParts[4];
	current_eyes = savedParts[5];
		
	int[] savedMaterials = PlayerPrefsX.GetIntArray("materials", 0, MAX_PARTS);
	current_material_hair = savedMaterials[0];
	current_material_top = savedMaterials[1];
	current_material_pants = savedMaterials[2];
	current_material_shoes = savedMaterials[3];
	current_material_face = savedMaterials[4];
	current_material_eyes = savedMaterials[5];
	 }
	
	void GetSavedAvatar(){
		
		// A missing femaleormale key reads as 0, so the male avatar is the default; create must
		// run before the refresh calls, which use the arrays it fills.
		int gender = PlayerPrefs.GetInt ("femaleormale");
		
		if(gender == 1)	{			
		
			create (true);
			Allocations ();

		} else	{

			create (false);
		}
		refresh_parts ();
		refresh_materials ();
	}
	
	/// <summary>
	/// For hair, top, pants, shoes and face, hides both variants and then shows only the current
	/// one; an index outside 0 or 1 throws.
	/// </summary>
	public void refresh_parts(){
	
		for (int i = 0; i < MAX_ELEMENTS; i++)		{
			ElementsH[i].SetActive(false);
		}ElementsH[current_hair].SetActive(true);
		
		for (int i = 0; i < MAX_ELEMENTS; i++)		{
			ElementsT[i].SetActive(false);
		}ElementsT[current_top].SetActive(true);
		
		for (int i = 0; i < MAX_ELEMENTS; i++)		{
			ElementsP[i].SetActive(false);
		}ElementsP[current_pants].SetActive(true);
		
		for (int i = 0; i < MAX_ELEMENTS; i++)		{
			ElementsS[i].SetActive(false);
		}ElementsS[current_shoes].SetActive(true);
		
		for (int i = 0; i < MAX_ELEMENTS; i++)		{
			ElementsF[i].SetActive(false);
		}ElementsF[current_face].SetActive(true);
		
	}
	
	/// <summary>
	/// Gives the shown variant of each slot its material from the male (0) or female (1) set; if
	/// neither flag is set, no material changes.
	/// </summary>
	public void refresh_materials(){
		if (femalecreated){		
		ElementsF[current_face].renderer.material = tM.returningMaterial(1, FACE, current_material_face);
		}else if (malecreated)		{			
		ElementsF[current_face].renderer.material = tM.returningMaterial(0, FACE, current_material_face);
		}
		if (femalecreated){		
		ElementsE[current_eyes].renderer.material = tM.returningMaterial(1, EYE, current_material_eyes);
		}else if (malecreated)		{			
		ElementsE[current_eyes].renderer.material = tM.returningMaterial(0, EYE, current_material_eyes);
		}
		if (femalecreated){		
		ElementsH[current_hair].renderer.material = tM.returningMaterial(1, HAIR, current_hair*9 + current_material_hair);
		}else if (malecreated)		{		
		ElementsH[current_hair].renderer.material = tM.returningMaterial(0, HAIR, current_hair*9 + current_material_hair);
		}
		if (femalecreated){		
		ElementsT[current_top].renderer.material = tM.returningMaterial(1, TOP, current_top*9 + current_material_top);
		}else if (malecreated)		{
		ElementsT[current_top].renderer.material = tM.returningMaterial(0, TOP, current_top*9 + current_material_top);
		}
		if (femalecreated){		
		ElementsP[current_pants].renderer.material = tM.returningMaterial(1, PANT, current_pants*9 + current_material_pants);
		}else if (malecreated)		{	
		ElementsP[current_pants].renderer.material = tM.returningMaterial(0, PANT, current_pants*9 + current_material_pants);
		}
		if (femalecreated){		
		ElementsS[current_shoes].renderer.material = tM.returningMaterial(1, SHOE, current_shoes*9 + current_material_shoes);
		}else if (malecreated)		{	
		ElementsS[current_shoes].renderer.material = tM.returningMaterial(0, SHOE, current_shoes*9 + current_material_shoes);
		}
		
	}
	
}
