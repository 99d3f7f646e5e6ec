using System;

using UnityEngine;

/// <summary>
/// Owns the board grid and the editor UI. Board size is static and shared, and is read by the load,
/// save and size scripts.
/// </summary>
public class Sandbox : MonoBehaviour {

	//Number of columns
	public static int columns = 9;
	//Number of rows
	public static int rows = 9;

	//Matrix of boards
    public GameObject[][] boxes;
    
    //Bool to check if a boxes has already an element or not
    public bool[][] boxes_completed; 
    
    //Matrix with the type of elements of each box
    public int[][] boxes_element;      
    
    //Camara
    public Camera cam;      
	
    //Prefab with the box
    public GameObject square;   
    
    //Current element chosen
    public int current_element;       
    
    //Array with materials for each element
    public Material[] materials;
    
    /*INTERFACE VARIABLES*/
    
    //Board
	public GameObject board;
	
	//Window where the loading boards are
	public GameObject loadWindow;
	
	//Panel
	public GameObject loadingBoards;
	
	//Terrain name input
	public GameObject nameTerrain;
	
	//Load boards
	public GameObject loadButton;
	
	//Save boards
	public GameObject saveButton;
	
	//Back button
	public GameObject backButton;
		
    //Boards
	public GameObject smallBoard;
	public GameObject mediumBoard;
	public GameObject largeBoard;
		
    //Elements
	public GameObject blizzardButton;
	public GameObject bonfireButton;
	public GameObject earthquakeButton;
	public GameObject flamethrowerButton;
	public GameObject fogofwarButton;
	public GameObject grassfieldsButton;
	public GameObject gustButton;
	public GameObject hurricaneButton;
	public GameObject icebeamButton;
	public GameObject icicleButton;
	public GameObject lakeButton;
	public GameObject lifeleechplantsButton;
	public GameObject overgrowthButton;
	public GameObject puddlesButton;
	public GameObject raiseearthButton;
	public GameObject riverButton;
	public GameObject scorchedearthButton;
	public GameObject stalagmitesButton;
	public GameObject swampButton;
	public GameObject vortexButton;
	public GameObject whirlwindButton;
		
	//Wheels
	public GameObject selectionWheel;
	public GameObject miniWheel;

	
	void Start () {
		// -20 means no element chosen; whenTouch ignores taps until a button sets a real index.
		current_element = -20;
		
		/*INTERFACE VARIABLES*/
		
		board = GameObject.Find ("/Board");
		
		// These UI objects are looked up by full path, so renaming or moving them in the hierarchy
		// breaks them.
		loadWindow = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LoadingBoards/LoadWindow");
		
		loadingBoards = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LoadingBoards");
		
		nameTerrain = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/BoardName");
		
		loadButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Load");
		
		saveButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Save");

		backButton = GameObject.Find ("Back Wheel");
		
    	//Boards
		smallBoard = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/SmallBoard");
		mediumBoard = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/MediumBoard");
		largeBoard = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LargeBoard");
		
    	//Elements
		scorchedearthButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/ScorchedEarth");
		bonfireButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Bonfire");
		flamethrowerButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Flamethrower");
		grassfieldsButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/GrassFields");
		overgrowthButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Overgrowth");
		swampButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Swamp");
		lakeButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Lake");
		puddlesButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Puddles");
		riverButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/River");
		earthquakeButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Earthquake");
		stalagmitesButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Stalagmites");
		raiseearthButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/RaiseEarth");
		hurricaneButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Hurricane");
		whirlwindButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Whirlwind");
		gustButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Gust");        
		blizzardButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Blizzard");
		icicleButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Icicle");
		icebeamButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/IceBeam");
		fogofwarButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/FogOfWar");
		vortexButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Vortex");
		lifeleechplantsButton = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LifeLeechPlants");
		
		//Wheels
		selectionWheel = GameObject.Find ("Selection Wheel");
		
		miniWheel = GameObject.Find ("Mini Wheel");
		
		// Runs last, because it needs every reference found above.
		hide_elements_buttons ();
	}
    
    //Check the boards saved on the device
    public void check_boards_saved () {
	
		for (int i = 0; i < 5; i++) {
			
			if (PlayerPrefsX.GetIntArray ("terrain" + i.ToString()).Length > 0) {
				
			}

		} 
	}
	
	//Visiblity of Buttons
	public void hide_elements_buttons () {
		// Returns to the start state: size choices shown, elements, wheels, name field and slot
		// list hidden.
		loadingBoards.SetActive(false);
		nameTerrain.SetActive(false);
		
		check_boards_saved ();
		
		smallBoard.SetActive(true);
		mediumBoard.SetActive(true);
		largeBoard.SetActive(true);
		
		saveButton.SetActive(false);
		
		backButton.SetActive(true);
		
    	//ELements
    	scorchedearthButton.SetActive(false);
		bonfireButton.SetActive(false);
		flamethrowerButton.SetActive(false);
		grassfieldsButton.SetActive(false);
		overgrowthButton.SetActive(false);
		swampButton.SetActive(false);
		lakeButton.SetActive(false);
		puddlesButton.SetActive(false);
		riverButton.SetActive(false);
		earthquakeButton.SetActive(false);
		stalagmitesButton.SetActive(false);
		raiseearthButton.SetActive(false);
		hurricaneButton.SetActive(false);
		whirlwindButton.SetActive(false);
		gustButton.SetActive(false);
		blizzardButton.SetActive(false);
		icicleButton.SetActive(false);
		icebeamButton.SetActive(false);
		fogofwarButton.SetActive(false);
		vortexButton.SetActive(false);
		lifeleechplantsButton.SetActive(false);
		
		selectionWheel.SetActive(false);
		miniWheel.SetActive(false);
	}
	
	//Visiblity of Buttons
	public void initialize_sandbox () {
		// Enters editing mode: the name field and the wheels are shown, size choices are hidden.
		nameTerrain.SetActive(true);
		
		saveButton.SetActive(true);
		saveButton.SetActive(false);
		
		backButton.SetActive(true);

		smallBoard.SetActive(false);
		mediumBoard.SetActive(false);
		largeBoard.SetActive(false);
		
    	//Elements
    	scorchedearthButton.SetActive(false);
		bonfireButton.SetActive(false);
		flamethrowerButton.SetActive(false);
		grassfieldsButton.SetActive(false);
		overgrowthButton.SetActive(false);
		swampButton.SetActive(false);
		lakeButton.SetActive(false);
		puddlesButton.SetActive(false);
		riverButton.SetActive(false);
		earthquakeButton.SetActive(false);
		stalagmitesButton.SetActive(false);
		raiseearthButton.SetActive(false);
		hurricaneButton.SetActive(false);
		whirlwindButton.SetActive(false);
		gustButton.SetActive(false);
		blizzardButton.SetActive(false);
		icicleButton.SetActive(false);
		icebeamButton.SetActive(false);
		fogofwarButton.SetActive(false);
		vortexButton.SetActive(false);
		lifeleechplantsButton.SetActive(false);
		
		selectionWheel.SetActive(true);
		miniWheel.SetActive(true);
	}
	
	//Size of each box depends on the number of rows and columns
	public void initialize_variables_board () {

		// A new board starts unnamed; the wheel's picks, which call initialize_sandbox, keep the
		// name that LoadBoard puts back.
		UIInput nameboard = nameTerrain.GetComponent<UIInput> ();
		nameboard.text = string.Empty;
		
		//Boards increase 5 by 5
		transform.localScale = new Vector3 (columns * 10, 0.1f, rows * 10);
		
		Vector3 cameraPos = Vector3.zero;
		// Centres the board under its boxes: with 15 rows, 45 + (15-10)*5 = 70.
		float positionZ = (45 + ((rows - 10)*5));
		float positionX = (45 + ((columns - 10)*5));
		
		transform.position = new Vector3(positionX, 0, positionZ);
		
		//Number of columns is 10
		if (columns == 10) {
			// Camera positions exist only for 10, 15 and 20 columns; any other size leaves the
			// camera at the origin.
			cameraPos = new Vector3 (49.5f, 101.43f, 49.5f);
		}
		//Number of columns is 15
		else if (columns == 15) {
			cameraPos = new Vector3 (77f, 152.09f, 77f);
		}
		//Number of columns is 20
		else if (columns == 20) {
			cameraPos = new Vector3 (104.5f, 197.947f, 104.5f);
		}		
		
		cam.transform.position = cameraPos;
		
		
		// Boxes are built last, after the size-dependent transforms are set.
		creatingBoard ();
	}
	
	//When the player touch a part of the screen
	void Update () {
        if (Input.GetMouseButtonUp (0)){ //Left mouse click
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast (ray, out hit)) {
				whenTouch (hit.collider);
			}
        }
	}
	
	//Touch action
	private void whenTouch (Collider touched) {
		bool finishBoxes = true;
		
		// Only objects tagged "box" can be painted, and only once an element has been chosen.
		if ((touched.tag == "box") && (current_element != -20)) {
			//Change material
			touched.renderer.material = materials[current_element];

			//Obtain col and row of the box
			int col, row;
			// Relies on the "column-row" name given in creatingBoard, such as "3-7".
			string[] boxNameParts = touched.name.Split ('-');
			col = int.Parse (boxNameParts[0]);
			row = int.Parse (boxNameParts[1]);

			//Chage elements of this box
			boxes_element [col] [row] = current_element;
			boxes_completed [col] [row] = true;
			
			//Check if all boxes are completed with element
			for (int i = 0; i < columns; i++) {
				for (int j = 0; j < rows; j++){
					if (!boxes_completed[i][j]) {
						finishBoxes = false;
					}
				}
			}
			
			//If all boxes are completed
			//See save button
			if (finishBoxes) {
				saveButton.SetActive(true);
			}
			else {
				saveButton.SetActive(false);
			}
		}
	}
	
	//Creating the new board

	private void creatingBoard () {		
		// Arrays are indexed [column][row], and every later loop depends on that order.
		boxes = new GameObject[columns][];
		boxes_completed = new bool[columns][];
        boxes_element = new int[columns][];
		
		for (int i = 0; i < columns; i++) {
			//Create row i
			boxes[i] = new GameObject[rows];
			boxes_completed[i] = new bool[rows];
            boxes_element[i] = new int[rows];
			
			for (int j = 0; j < rows; j++) {
				//Create boards
				Vector3 pos = new Vector3 (i*10f, 0, j*10f);
				boxes[i][j] = Instantiate(square, pos, Quaternion.identity) as GameObject;
				// This name is the only link back from a clicked collider to its grid cell.
				boxes[i][j].name = i + "-" + j;
				
				//Parent of the board
				boxes[i][j].transform.parent = gameObject.transform;
				
				//Any board completed
				boxes_completed[i][j] = false;
			}
		}
		
		//Create board
		board.SetActive(true);
	}

	/// <summary>
	/// Paints every box from boxes_element and marks it filled, so a loaded board can be saved
	/// straight away.
	/// </summary>
	public void load_boxes () {
		for (int i = 0; i < columns; i++) {
			for (int j = 0; j < rows; j++) {
				boxes[i][j].renderer.material = materials[boxes_element[i][j]];
				boxes_completed[i][j] = true;
			}
		}
	}
}
