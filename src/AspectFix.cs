/*
 * Looks up the load, save and back buttons, twenty-one spell buttons and two wheels when the scene
 * starts. Only when the screen is exactly 960 or 480 pixels wide does it nudge them sideways by
 * fixed offsets. Start fills the fields and makes that choice, and iPhoneHighRes does the moves
 * once and then removes this component, so the shift cannot be applied twice. On any other width
 * the component stays attached but does nothing more.
 */
using UnityEngine;

public class AspectFix : MonoBehaviour {
	
	//Buttons
	public GameObject loadButton;
	public GameObject saveButton;
	public GameObject backButton;
	//Spells
	public GameObject scorchedearthButton;
	public GameObject bonfireButton;
	public GameObject flamethrowerButton;
	public GameObject grassfieldsButton;
	public GameObject overgrowthButton;
	public GameObject swampButton;
	public GameObject lakeButton;
	public GameObject puddlesButton;
	public GameObject riverButton;
	public GameObject earthquakeButton;
	public GameObject stalagmitesButton;
	public GameObject raiseearthButton;
	public GameObject hurricaneButton;
	public GameObject whirlwindButton;
	public GameObject gustButton;
	public GameObject blizzardButton;
	public GameObject icicleButton;
	public GameObject icebeamButton;
	public GameObject fogofwarButton;
	public GameObject vortexButton;
	public GameObject lifeleechplantsButton;
	//Wheels
	public GameObject selectionWheel;
	public GameObject miniWheel;
	
	/// <summary>
	/// Every field is overwritten here from a scene lookup, so values set in the Inspector are not
	/// kept.
	/// </summary>
	void Start () {
		// GameObject.Find only returns active objects, so a path that is renamed, moved or
		// inactive leaves its field null. iPhoneHighRes uses every field without a null check.
		loadButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Load");
		saveButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Save");
		// Back Wheel, Selection Wheel and Mini Wheel are found by bare name, so each matches an
		// active object with that name anywhere in the scene rather than at a fixed path.
		backButton = GameObject.Find("Back Wheel");
		scorchedearthButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/ScorchedEarth");
		bonfireButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Bonfire");
		flamethrowerButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Flamethrower");
		grassfieldsButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/GrassFields");
		overgrowthButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Overgrowth");
		swampButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Swamp");
		lakeButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Lake");
		puddlesButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Puddles");
		riverButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/River");
		earthquakeButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Earthquake");
		stalagmitesButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Stalagmites");
		raiseearthButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/RaiseEarth");
		hurricaneButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Hurricane");
		whirlwindButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Whirlwind");
		gustButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Gust");
		blizzardButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Blizzard");
		icicleButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Icicle");
		icebeamButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/IceBeam");
		fogofwarButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/FogOfWar");
		vortexButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Vortex");
		lifeleechplantsButton = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/LifeLeechPlants");
		selectionWheel = GameObject.Find ("Selection Wheel");
		miniWheel = GameObject.Find ("Mini Wheel");
		
		// Only an exact match moves anything: a width of 961 or 1024 takes no branch. Screen.width
		// is read once here, so a later resolution change is not followed.
		if ( Screen.width == 960 || Screen.width == 480 ){
			iPhoneHighRes();
		}
			
		
	}

	/// <summary>
	/// Each move uses Transform.Translate, which by default moves along the object's own local
	/// axes, so a rotated object shifts in a rotated direction.
	/// </summary>
	private void iPhoneHighRes(){
		
		// Offsets are in units: spells move 0.1 left, wheels 0.16 right, the back button 0.16
		// left, and load and save 0.1 right. For example, an unrotated spell button at x 0.5 ends
		// at x 0.4.
		Vector3 move_left = new Vector3(-0.1f,0f,0f);
		Vector3 move_right_wheel = new Vector3(0.16f,0f,0f);
		Vector3 move_right = new Vector3(0.1f,0f,0f);
		Vector3 move_left_back = new Vector3(-0.16f,0f,0f);
		
		//Wheels
		selectionWheel.transform.Translate(move_right_wheel);
		miniWheel.transform.Translate(move_right_wheel);
			
		//Spells
		scorchedearthButton.transform.Translate(move_left);	
		bonfireButton.transform.Translate(move_left);	
		flamethrowerButton.transform.Translate(move_left);	
		grassfieldsButton.transform.Translate(move_left);	
		overgrowthButton.transform.Translate(move_left);	
		swampButton.transform.Translate(move_left);	
		lakeButton.transform.Translate(move_left);	
		puddlesButton.transform.Translate(move_left);	
		riverButton.transform.Translate(move_left);	
		earthquakeButton.transform.Translate(move_left);	
		stalagmitesButton.transform.Translate(move_left);	
		raiseearthButton.transform.Translate(move_left);	
		hurricaneButton.transform.Translate(move_left);	
		whirlwindButton.transform.Translate(move_left);	
		gustButton.transform.Translate(move_left);	
		blizzardButton.transform.Translate(move_left);	
		icicleButton.transform.Translate(move_left);	
		icebeamButton.transform.Translate(move_left);	
		fogofwarButton.transform.Translate(move_left);	
		vortexButton.transform.Translate(move_left);	
		lifeleechplantsButton.transform.Translate(move_left);	
		
		//Buttons
		backButton.transform.Translate(move_left_back);	
		loadButton.transform.Translate(move_right);	
		saveButton.transform.Translate(move_right);	
		
		// Destroy(this) removes only this component and not its GameObject, so the moved buttons
		// stay in place; the removal takes effect after the current frame.
		Destroy(this);
	}
}
