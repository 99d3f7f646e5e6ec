/*
 * Runs a two-team turn-based battle on a 10 by 10 board, either between two Photon peers or with
 * both teams on one device when offline is set. Awake picks the side and camera, Start builds the
 * board and sends avatar data, and each Update walks a phase counter (currentstate) from placing
 * beasts, to opening the battle menus, to starting the battle, and then routes board clicks to
 * whenTouch or whenEnemyTouch depending on whose turn it is. offlineGameFlow runs the same phases
 * with extra steps so one device places both teams in turn. The [RPC] methods apply what the other
 * peer does, such as moves, turn changes, terrain changes, animations, health and damage, and
 * those that take indices check them with inRange and onBoard before reading arrays.
 */
using UnityEngine;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip.Compression;

// BattleManager manages the flow of the game
public partial class BattleManager : MonoBehaviour {

    // board definition
    private const int columns = 10;
    private const int rows = 10;
    /// <summary>
    /// Public copies of the board size, assigned from columns and rows in Start.
    /// </summary>
    public int c;
    public int r;

    // Text that is used for debugging
    public GUIText GUIConsole;

    // boolean that controls the actions of the client
    public bool player;

    // send RPC to the other player
    private PhotonTargets sendToOther;

    // send RPC to the server
    private PhotonTargets sendToMaster;

    // boolean that controls the offline mode
    public bool offline;

    // different cameras of the application
    public GameObject cam;
    /// <summary>
    /// Orbit pivot object; Awake puts it at the board centre (45, 0, 45) and moveCameraCenter
    /// slides it toward cameraTarget.
    /// </summary>
    public GameObject center;


     // cameras of the animation attack
    public GameObject cam2;

    // board definition
    public GameObject plane;

    // different Weebeast types
    public GameObject FireColossus;
    public GameObject FireRanger;
    public GameObject FireVanguard;

    public GameObject GrassColossus;
    public GameObject GrassRanger;
    public GameObject GrassVanguard;

    public GameObject WaterColossus;
    public GameObject WaterRanger;
    public GameObject WaterVanguard;

    public GameObject EarthColossus;
    public GameObject EarthRanger;
    public GameObject EarthVanguard;

    public GameObject WindColossus;
    public GameObject WindRanger;
    public GameObject WindVanguard;

    public GameObject SnowColossus;
    public GameObject SnowRanger;
    public GameObject SnowVanguard;

    public GameObject DarkColossus;
    public GameObject DarkRanger;
    public GameObject DarkVanguard;

    // Avatar Prefabs
    public GameObject prefAvatarMale;
    public GameObject prefAvatarFemale;

    // user interface buttons
    GameObject doneButton;
    GameObject avatarButton;
    GameObject doneButtonBackground;
    public GameObject prefConjuctionButton;
	
	//menus
	public GameObject z2dUI;
	public GameObject zViewUI;
	public GameObject zMenus;
	public GameObject zViewMenu;
	public GameObject uiActions;
	
	public GameObject errorPopUp;
    GameObject panel_conjuction;
    GameObject panel;

    // wait button
    public GameObject waitButton;

    // item button
    public GameObject itemButton;

    // terrain button
    public GameObject terrainButton;
    
    // physical attack button
    public GameObject physicalButton;
    // elemental attack button
    public GameObject elementalButton;
    // conjuction attack button
    public GameObject conjuctionButton;
    // attack button
    public GameObject attackButton;

    // box where the info of the characters is displayed
    public UILabel infoBox;

    // camera button
    public GameObject cameraButton;
    UISlicedSprite buttonSprite;

    // cancel button
    public GameObject cancelButton;

    // your turn screen
    public GameObject yourTurnPicture;

    // menu 
    public GameObject menuTween;

    // used to check if other team is ready
    bool otherTeamReady;

    // conjunction buttons
    GameObject[] conjuctionButtons;

    // status bars for the characters of Team1
    public GameObject[] menuWB;
    // status bars for the characters of Team2
    public GameObject[] menuWB2;

    // materials
    public Material redBox;
    public Material blueBox;
    public Material blackBox;
    public Material emptyBox;

    public Material fire;
    public Material grass;
    public Material water;
    public Material earth;
    public Material wind;
    public Material snow;
    public Material dark;

    // reconnect boolean
    public bool reconnect;
    // use NAT server
    public bool useNAT;
    // connect to IP
    public string connectToIP;
    // connect to Port
    public int connectPort = 25000;

    Rect menuCoordenates;
    /// <summary>
    /// Screen rectangle (0–1024 by 0–80 pixels, measured from the bottom-left like
    /// Input.mousePosition) for the action bar; battle clicks inside it are not raycast, so
    /// pressing a menu button never also picks a board square.
    /// </summary>
    Rect menuActionsCoordenates;

    // latest row and column selected
	int latestRow;
    int latestColumn;

    // grid of squares (using A*)
    GraphOul graph;

    /// <summary>
    /// Set in Start: true on Android and iPhone players, false elsewhere.
    /// </summary>
    public bool onMobileDevice;

    /// <summary>
    /// Live counts of team 1 and team 2 beasts; loops run 0 to count-1, and lookEnemy treats index
    /// count-1 as the last beast of each team.
    /// </summary>
    public int numWB;
    public int numEn;

    // whose turn is it
    bool yourturn;

    float team_speed;
    float team2_speed;

    /// <summary>
    /// Cleared at the start of every turn by send_turn_Client and send_turn_Server.
    /// </summary>
    bool selected;
    GameObject selected_Beast;
    public int selected_Beast_Number;
    int target;


    bool conjunction;

    bool conjuction_selected;
    public bool terrain_attack;

    bool walking;
    Vector3 walkingDestination;

    bool jumping;
    public Vector3 jumpingFrom;
    Vector3 jumpingDestination;

    /// <summary>
    /// While true, battle clicks on the board are ignored in both the online and offline flows.
    /// </summary>
    bool moving;

    /// <summary>
    /// Effect prefabs picked by index in particlesFX and particlesFX_changeTerrain; an index out of
    /// range drops the call.
    /// </summary>
    public GameObject[] fx;
    public GameObject[] fx_change;
    public GameObject[] rocks;

    // squares of the grid
    public GameObject[] squares = new GameObject[21];

    float walkingSpeed = .7f;

    /// <summary>
    /// Board square of each team 1 beast as [column][row] into boxes; a fainted beast is set to -2,
    /// which onBoard rejects, so later move RPCs for it return early.
    /// </summary>
    public int[] teamRow = new int[10];
    public int[] teamColumn = new int[10];

    /// <summary>
    /// Same layout as teamRow and teamColumn, for team 2.
    /// </summary>
    public int[] enemyRow = new int[10];
    public int[] enemyColumn = new int[10];

    /// <summary>
    /// Square objects indexed [column][row]; only the outer arrays of 10 are created here and the
    /// inner arrays start null.
    /// </summary>
    public GameObject[][] boxes = new GameObject[10][];
    /// <summary>
    /// Offline state 1 resets every entry to 0 before team 2 is placed.
    /// </summary>
    int[][] boxes_el = new int[10][];
    GameObject[][] boxes_obstacles = new GameObject[10][];
    /// <summary>
    /// Terrain element per square; change_Terrain stores el here and instantiates squares[el - 1],
    /// so the value is 1-based.
    /// </summary>
    public int[][] boxes_element = new int[10][];
    /// <summary>
    /// Health per square; change_Terrain resets it to 1.0 for the new square.
    /// </summary>
    float[][] boxes_health = new float[10][];

    public bool[][] boxBlocking = new bool[10][];

    /// <summary>
    /// Scene objects for team 2 and team 1; an index into these lists matches the same slot in
    /// enemystats/enemyColumn and stats/teamColumn.
    /// </summary>
    public List<GameObject> enemies = new List<GameObject>();
    public GameObject[] enemiesAnimNodes = new GameObject[10];
    public List<GameObject> weebeasts = new List<GameObject>();
    public GameObject[] weebeastsAnimNodes = new GameObject[10];

    int[] team = new int[10];
    int[] team2 = new int[10];

    public bool[] turnbeast = new bool[10];
    public bool[] turnbeast_Team2 = new bool[10];

    public int[] elementRow0 = new int[] { 16, 16, 16, 15, 11, 11, 15, 16, 16, 16 };
    public int[] elementRow1 = new int[] { 16, 16, 15, 11, 11, 11, 11, 15, 16, 16 };
    public int[] elementRow2 = new int[] { 16, 15, 15, 11, 11, 11, 11, 15, 15, 16 };

    public int[] elementRow3 = new int[] { 3, 3, 3, 3, 3, 3, 3, 3, 3, 3 };

    public int[] elementRow4 = new int[] { 18, 18, 18, 7, 7, 7, 7, 12, 13, 13 };
    public int[] elementRow5 = new int[] { 18, 18, 18, 1, 1, 1, 1, 12, 13, 13 };
    public int[] elementRow6 = new int[] { 9, 18, 18, 0, 1, 0, 1, 13, 13, 9 };

    public int[] elementRow7 = new int[] { 10, 9, 18, 6, 7, 7, 7, 6, 9, 10 };
    public int[] elementRow8 = new int[] { 10, 10, 9, 7, 7, 7, 7, 9, 10, 10 };
    public int[] elementRow9 = new int[] { 9, 10, 10, 11, 8, 8, 11, 10, 10, 9 };

    // stats of the characters
    // 0 - attack
    // 1 - defense
    // 2 - speed
    // 3 - technique
    // 4 - element
    // 5 - health
    // 6 - type
    // 7 - formNumber
    // 8 - item
    // 9 - stamina
    //
    public float[][] stats = new float[10][];
    /// <summary>
    /// Same row layout as stats, for team 2.
    /// </summary>
    public float[][] enemystats = new float[10][];
    float[][] initial_stats = new float[10][];
    float[][] initial_enemystats = new float[10][];
    float[] damage_received = new float[10];
    float[] damage_received_team2 = new float[10];

    int potions_number = 1;
    int potions_number2 = 1;

    /// <summary>
    /// The beast chosen for placement; Start sets it to null, and a click on a "box" during
    /// placement is handled only when it is non-null.
    /// </summary>
    public float[] selectWBstats = new float[9];

    int[] rivalAvatar = new int[7];
    int[] rivalAvatarMaterials = new int[6];

    /// <summary>
    /// Point the camera orbits in Update; Start sets it to the board centre and moveCameraCenter
    /// sets it from a two-finger tap.
    /// </summary>
    Vector3 cameraTarget;

    int antiJimCheats;

    /// <summary>
    /// Phase counter. Online: 0 placement, 1 menus and waiting for the other team, 2 battle start,
    /// 3 and up battle turns. Offline: 0 team 1 placement, 1 switch to team 2, 2 team 2 placement,
    /// 3 menus, 4 battle start, 5 and up battle turns.
    /// </summary>
    int currentstate;


    // Use this for initialization
    void Awake()
    {
        // With Photon offline mode the same PhotonNetwork and RPC calls used online can run
        // without a server.
        if (offline)
        {
            PhotonNetwork.offlineMode = true;
        }

        cam = GameObject.Find("Main Camera");

        //set cameras
        if (!offline)
        {
            PlayerPrefs.SetString("roomName", PhotonNetwork.room.name);

            // The master client plays team 1 (player = true); the other peer plays team 2 and
            // takes the CameraTwo transform.
            if (PhotonNetwork.isMasterClient)
            {
                player = true;

                cam.transform.position = new Vector3(-42, 95, 45);
            }
            else
            {
                GameObject camera2 = GameObject.Find("CameraTwo");

                cam.transform.position = new Vector3(133, 95, 45);
                cam.transform.position = camera2.transform.position;
                cam.transform.rotation = camera2.transform.rotation;
                player = false;
            }
        }
        else
        {
            player = true;
        }

        // Initial targets; recipientController recomputes them every frame from the current master
        // role.
        sendToOther = PhotonTargets.Others;
        sendToMaster = PhotonTargets.MasterClient;

        menuCoordenates = new Rect(724, 0, 300, 768);
        menuActionsCoordenates = new Rect(0, 0, 1024, 80);

        panel_conjuction = GameObject.Find("/UI Actions/Camera/Anchor/Panel Conjunction");
        panel = GameObject.Find("/UI Actions/Camera/Anchor/Panel");

        // Squares sit at column*10 and row*10 for 0..9, so their centres span 0 to 90 and 45 is
        // the middle of the board on both axes, where this object and center are placed.
        transform.localScale = new Vector3(100, .1f, 100);

        float x = 45;
        float z = 45;


        transform.position = new Vector3(z, 0, x);
        center.transform.position = new Vector3(z, 0, x);
    }

    /// <summary>
    /// Runs after every Awake: resets state, hides the attack camera and battle menus, builds the
    /// board, then sends avatar data to the other peer when online.
    /// </summary>
    void Start()
    {
        c = columns;
        r = rows;
        jumping = false;

        // The attack camera is looked up once and kept disabled until an attack animation shows
        // it.
        cam2 = GameObject.Find("CameraAttacks");
        cam2.SetActive(false);

        // No beast is chosen yet, so placement clicks do nothing until one is selected.
        selectWBstats = null;
        
        
        
        GUIConsole.text = string.Empty;

        PhotonView photonView = PhotonView.Get(this);
        
        
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            onMobileDevice = true;
        }
        else
        {
            onMobileDevice = false;
        }


        
        // The sprite name of the camera button doubles as the camera mode that Update and
        // dragOrbitButton read.
        buttonSprite = cameraButton.GetComponent<UISlicedSprite>();
        
        // Battle menus stay hidden until the menu phase turns them on.
        zMenus.SetActive(false);
        zViewMenu.SetActive(false);
        uiActions.SetActive(false);
		errorPopUp.SetActive(false);
		
        // start Camera
        cameraTarget = center.transform.position;
        
        // initialize Avatar buttons
        avatarButton = GameObject.Find("/UI Root/Camera/Anchor/Panel/Button - Avatar");

        doneButton = GameObject.Find("/UI Root/Camera/Anchor/Panel/Button-Done");
        doneButtonBackground = GameObject.Find("/UI Root/Camera/Anchor/Panel/Background - Frame");
        doneButton.SetActive(false);
        
        // initialize board
        creatingBoard();

        selected = false;

        // PlayerPrefs.GetInt returns 0 when the key was never stored.
        int femaleormale = PlayerPrefs.GetInt("femaleormale");
        // These locals hide the fields of the same names, so the RPCs below send six zeros plus
        // femaleormale.
        int[] rivalAvatar = new int[6] { 0, 0, 0, 0, 0, 0 };
        int[] rivalAvatarMaterials = new int[6] { 0, 0, 0, 0, 0, 0 };

        if (!offline)
        {
            // The master sends to the other peer and the other peer sends to the master, so each
            // side gets the rival's avatar once.
            if (PhotonNetwork.isMasterClient)
            {
                photonView.RPC("sendAvatar", sendToOther, rivalAvatar[0], rivalAvatar[1], rivalAvatar[2], rivalAvatar[3], rivalAvatar[4], rivalAvatar[5], femaleormale);
                photonView.RPC("sendAvatarMaterials", sendToOther, rivalAvatarMaterials[0], rivalAvatarMaterials[1], rivalAvatarMaterials[2], rivalAvatarMaterials[3], rivalAvatarMaterials[4], rivalAvatarMaterials[5]);
            }
            else
            {
                photonView.RPC("sendAvatar", sendToMaster, rivalAvatar[0], rivalAvatar[1], rivalAvatar[2], rivalAvatar[3], rivalAvatar[4], rivalAvatar[5], femaleormale);
                photonView.RPC("sendAvatarMaterials", sendToMaster, rivalAvatarMaterials[0], rivalAvatarMaterials[1], rivalAvatarMaterials[2], rivalAvatarMaterials[3], rivalAvatarMaterials[4], rivalAvatarMaterials[5]);
            }
        }
        
    }

    /// <summary>
    /// Called every frame: refresh RPC targets, orbit the camera if enabled, then advance the
    /// online phases or hand over to offlineGameFlow.
    /// </summary>
    void Update()
    {
        
        // Run first so any RPC sent later this frame uses targets that match this peer's current
        // master role.
        recipientController();

        // While the sprite is "camera_button_orig" the camera stays still; otherwise a one-finger
        // drag yaws it about cameraTarget by deltaPosition.x degrees, e.g. a 30 pixel drag to the
        // right turns the offset by 30° around the vertical axis and keeps its length.
        if(buttonSprite.spriteName == "camera_button_orig"){
        }
        else if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            // orbit: a drag turns the camera around the board centre
            cam.transform.position = cameraTarget + Quaternion.Euler(new Vector3(0, Input.GetTouch(0).deltaPosition.x, 0)) * (cam.transform.position - cameraTarget);
            cam.transform.LookAt(cameraTarget);
        }


        if (Input.GetMouseButtonDown(0))
        {
            if (Input.mousePosition.x > menuCoordenates.xMin)
            {
                if (Input.mousePosition.x < menuCoordenates.xMax)
                {
                    if (Input.mousePosition.y > menuCoordenates.yMin)
                    {
                        if (Input.mousePosition.y < menuCoordenates.yMax)
                        {
                            if(menuTween.transform.localPosition.x < 14.9)
                            {
                            }
                        }
                    }
                }
            }
        }
        

        if (!offline)
        {

			// While errorPopUp is shown no phase advances; reconected hides it again.
			if(!errorPopUp.activeSelf){
				
                // Placement: a released click that hits an object tagged "box" places the selected
                // beast there.
                if(currentstate == 0)
                {
                    // Botón más izquierdo del ratón
                    if (Input.GetMouseButtonUp(0))
                    {
						if(cam.camera.enabled)
						{
                            // click with the mouse
							Ray ray = cam.camera.ScreenPointToRay(Input.mousePosition);
                            RaycastHit hit;

                            if (Physics.Raycast(ray, out hit))
                            {	
    							if(hit.transform.tag == "box" && selectWBstats != null)
                                {
                                    situateCharacters(hit.collider);
                                }
							}
						}
                    }
                }
                else if(currentstate == 1)
                {
					// The menus are turned on and initialised only while one of them is inactive,
					// so init runs once rather than every frame.
					if(!zMenus.activeSelf || !zViewMenu.activeSelf)
					{
					
						zMenus.SetActive(true);
						zViewMenu.SetActive(true);
						uiActions.SetActive(true);
						panel_conjuction.SetActive(false);
					
						GameObject actionsMenu = GameObject.Find("/Z - View Menu/Anchor/Offset Menu");
						initializingNGUI_Menus actionsMenuController = actionsMenu.GetComponent<initializingNGUI_Menus>();
						
						actionsMenuController.init();
						
						GameObject characters = GameObject.Find("Z - Menus/Anchor - Top Right/Menu Tween/Characters");
						initializingNGUI_characters charactersController = characters.GetComponent<initializingNGUI_characters>();
						
						charactersController.init();
					}
                    actionButtons(0, false);

                    // otherTeamReady is set by the readyToBattle RPC from the other peer.
                    if (otherTeamReady)
                    {
                        change_currentstate();
                    }

                }
                else if(currentstate == 2)
                {
                    // Runs for a single frame because change_currentstate moves on to 3 straight
                    // after.
                    initialize_Teams();

                    // Only team 1's side decides who starts, and only once the other team is
                    // ready, so the two peers don't both choose.
                    if (player && otherTeamReady)
                    {
                        who_starts();
                    }

                    change_currentstate();

                    lookEnemy();
                    noReach(); 

                    GameObject board = GameObject.Find("Board");
                    EnviromentState_Controller cont_env = board.GetComponent<EnviromentState_Controller>();
                    cont_env.enabled = true;
                }
                else
                {
					// send_turn_Server sets yourturn true and send_turn_Client sets it false, so
					// on both peers yourturn means it is team 1's turn; team 1's side (player)
					// acts when it is true and team 2's side when it is false.
					if (yourturn && player)
					{
						if (Input.GetMouseButtonUp(0) && !moving)
						{
							// no running away the actions menu
							if(!( Input.mousePosition.x > menuActionsCoordenates.xMin && Input.mousePosition.x < menuActionsCoordenates.xMax &&
								Input.mousePosition.y > menuActionsCoordenates.yMin && Input.mousePosition.y < menuActionsCoordenates.yMax))
							{
								//the ray might be different depending on the orientation. It's important to check this changes
								if(cam.camera.enabled)
								{
									Ray ray = cam.camera.ScreenPointToRay(Input.mousePosition);
                                    RaycastHit hit;

                                    if (Physics.Raycast(ray, out hit))
                                    {
                                        whenTouch(hit.collider);
									}
								}
							}
						}
					}
					if (!player && !yourturn)
					{
						if (Input.GetMouseButtonUp(0) && !moving)
						{
							// no running away the actions menu
							if(!( Input.mousePosition.x > menuActionsCoordenates.xMin && Input.mousePosition.x < menuActionsCoordenates.xMax &&
								Input.mousePosition.y > menuActionsCoordenates.yMin && Input.mousePosition.y < menuActionsCoordenates.yMax))
							{
								//the ray might be different depending on the orientation. It's important to check this changes
								if(cam.camera.enabled)
								{
									Ray ray = cam.camera.ScreenPointToRay(Input.mousePosition);
									RaycastHit hit;
									if (Physics.Raycast(ray, out hit))
									{
           									whenEnemyTouch(hit.collider);
           								
									}
								}
							}
						}
					}
				}
            }
        }
        else
        {
            offlineGameFlow();
        }
    }

    /// <summary>
    /// Offline version of the phases in Update, where one device places both teams and then acts
    /// for whichever team is on turn.
    /// </summary>
    private void offlineGameFlow()
    {

        if (currentstate == 0)
        {
			if (Input.GetMouseButtonUp(0))
            {
				if(cam.camera.enabled)
                {
					Ray ray = cam.camera.ScreenPointToRay(Input.mousePosition);
					RaycastHit hit;

                    if (Physics.Raycast(ray, out hit))
                    {	
						if(hit.transform.tag == "box" && selectWBstats != null)
                        {
                            situateCharacters(hit.collider);
						}
					}
				}
            }
		}else if(currentstate == 1)
        {
            //situate team2 on centre
            int centre = 5;

            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    boxes[i][j].SendMessage("changeColour", "Blank");
                    boxes_el[i][j] = 0;
                }
            }

            situatingZone_team2(0, centre);
            cameraTwoPosition();
            player = false;

            // Shows the placement UI again with the done button hidden, as for team 1.
            z2dUI.SetActive(true);
            zViewUI.SetActive(true);
            doneButtonBackground.SetActive(true);
            avatarButton.SetActive(true);
            doneButton.SetActive(false);

            currentstate++;

        }else if (currentstate == 2)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (cam.camera.enabled)
                {
                    // click with the mouse
                    Ray ray = cam.camera.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;

                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.transform.tag == "box" && selectWBstats != null)
                        {
                            situateCharacters(hit.collider);
                        }
                    }
                }
            }
        }
        else if(currentstate == 3)
        {
            // Offline there is no peer to wait for, so readyToBattle is called here directly and
            // otherTeamReady is already true when checked below, moving on in the same frame.
            player = true;

            readyToBattle();

            if (!zMenus.activeSelf || !zViewMenu.activeSelf)
            {

                zMenus.SetActive(true);
                zViewMenu.SetActive(true);
                uiActions.SetActive(true);
                panel_conjuction.SetActive(false);

                GameObject actionsMenu = GameObject.Find("/Z - View Menu/Anchor/Offset Menu");
                initializingNGUI_Menus actionsMenuController = actionsMenu.GetComponent<initializingNGUI_Menus>();

                actionsMenuController.init();

                GameObject characters = GameObject.Find("Z - Menus/Anchor - Top Right/Menu Tween/Characters");
                initializingNGUI_characters charactersController = characters.GetComponent<initializingNGUI_characters>();

                // The offline initialiser for the characters menu is used here, where the online
                // flow calls init.
                charactersController.init_offline();
            }
            actionButtons(0, false);
            

            if (otherTeamReady)
            {
                change_currentstate();
            }

        }
        else if (currentstate == 4)
        {
            initialize_Teams();

            // Both flags are true at this point offline, so who_starts always runs.
            if (player && otherTeamReady)
            {
                who_starts();
            }

            lookEnemy();
            noReach();

            // The side flag and camera follow the team on turn, so the input routing below serves
            // that team on this device.
            if (yourturn)
            {
                player = true;
                cameraOnePosition();
                activate_turnbeast();
            }
            else
            {
                player = false;
                cameraTwoPosition();
                activate_turnbeast_Team2();
            }

            GameObject board = GameObject.Find("Board");
            EnviromentState_Controller cont_env = board.GetComponent<EnviromentState_Controller>();
            // The environment controller is disabled offline, where the online flow enables it.
            cont_env.enabled = false;

            change_currentstate();

        }
        else
        {
            // Same click routing as online; because player was set from yourturn, one device
            // serves both teams.
            if (yourturn && player)
            {
                if (Input.GetMouseButtonUp(0) && !moving)
                {
                    // no running away the actions menu
                    if (!(Input.mousePosition.x > menuActionsCoordenates.xMin && Input.mousePosition.x < menuActionsCoordenates.xMax &&
                        Input.mousePosition.y > menuActionsCoordenates.yMin && Input.mousePosition.y < menuActionsCoordenates.yMax))
                    {
                        //the ray might be different depending on the orientation. It's important to check this changes
                        if (cam.camera.enabled)
                        {
                            Ray ray = cam.camera.ScreenPointToRay(Input.mousePosition);
                            RaycastHit hit;

                            if (Physics.Raycast(ray, out hit))
                            {
                                whenTouch(hit.collider);                                
                            }
                        }
                    }
                }
            }
            if (!player && !yourturn)
            {
                if (Input.GetMouseButtonUp(0) && !moving)
                {
                    // no running away the actions menu
                    if (!(Input.mousePosition.x > menuActionsCoordenates.xMin && Input.mousePosition.x < menuActionsCoordenates.xMax &&
                        Input.mousePosition.y > menuActionsCoordenates.yMin && Input.mousePosition.y < menuActionsCoordenates.yMax))
                    {
                        //the ray might be different depending on the orientation. It's important to check this changes
                        if (cam.camera.enabled)
                        {
                            Ray ray = cam.camera.ScreenPointToRay(Input.mousePosition);
                            RaycastHit hit;
                            if (Physics.Raycast(ray, out hit))
                            {
                                whenEnemyTouch(hit.collider);

                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Snaps the main camera to the CameraOne object's position and rotation, team 1's view.
    /// </summary>
    private void cameraOnePosition()
    {
        GameObject camera1 = GameObject.Find("CameraOne");

        cam.transform.position = new Vector3(-42, 95, 45);
        cam.transform.position = camera1.transform.position;
        cam.transform.rotation = camera1.transform.rotation;
    }

    /// <summary>
    /// Snaps the main camera to the CameraTwo object's position and rotation, team 2's view.
    /// </summary>
    private void cameraTwoPosition()
    {
        GameObject camera2 = GameObject.Find("CameraTwo");

        cam.transform.position = new Vector3(133, 95, 45);
        cam.transform.position = camera2.transform.position;
        cam.transform.rotation = camera2.transform.rotation;
    }

    /// <summary>
    /// Sent by a peer from OnJoinedRoom; hides the error popup so input handling in Update resumes.
    /// </summary>
    [RPC]
    void reconected()
    {
		if(errorPopUp.activeSelf)
		{
        	errorPopUp.SetActive(false);
		}
    }

    /// <summary>
    /// Photon callback after this client joins the room: it tells the other peer to hide its error
    /// popup and has the board's environment controller send its RPC.
    /// </summary>
    public void OnJoinedRoom()
    {
        PhotonView photonView = PhotonView.Get(this);

        if (PhotonNetwork.isMasterClient)
        {
            photonView.RPC("reconected", sendToOther);
        }
        else
        {
            photonView.RPC("reconected", sendToMaster);
        }

        GameObject board = GameObject.Find("Board");
        EnviromentState_Controller cont_env = board.GetComponent<EnviromentState_Controller>();
        cont_env.sendRPC();
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this fires when this peer is master but sendToMaster
    /// isn't MasterClient, or is not master but sendToMaster isn't Others.
    /// </summary>
    void recipientController()
    {
        if (PhotonNetwork.isMasterClient && sendToMaster != PhotonTargets.MasterClient || !PhotonNetwork.isMasterClient && sendToMaster != PhotonTargets.Others)
        {
            if (PhotonNetwork.isMasterClient)
            {
                sendToOther = PhotonTargets.Others;
                sendToMaster = PhotonTargets.MasterClient;
            }
            else
            {
                // On the non-master peer both targets reach the master in a two-player room:
                // Others is the master, and MasterClient is too; on the master, sendToOther
                // reaches the other peer and sendToMaster itself.
                sendToMaster = PhotonTargets.Others;
                sendToOther = PhotonTargets.MasterClient;
            }
        }
    }

    /***********************************************************
            HERE START THE FUNCTIONS ACCESIBLE BTW BOTH DEVICES
    ***********************************************************/

    /// <summary>
    /// The camera button switches the battle camera between the fixed view of the team on turn and
    /// orbiting the board centre with a drag.
    /// </summary>
    public void dragOrbitButton()
    {
        if (buttonSprite.spriteName == "camera_button_orig")
        {
            buttonSprite.spriteName = "camera_button_orbit";
        }
        else
        {
            buttonSprite.spriteName = "camera_button_orig";
            // The player flag picks the fixed view: CameraOne on team 1's side, CameraTwo
            // otherwise.
            if (player) cameraOnePosition(); else cameraTwoPosition();
        }
    }


    /// <summary>
    /// Half-open check: with length 10, indices 0 to 9 pass, while 10 and -2 fail.
    /// </summary>
    private static bool inRange(int index, int length)
    {
        return index >= 0 && index < length;
    }

    /// <summary>
    /// Columns are checked against columns and rows against rows.
    /// </summary>
    private bool onBoard(int column, int row)
    {
        return inRange(column, columns) && inRange(row, rows);
    }

    /// <summary>
    /// Moves team 1 beast wb along the graph from its stored square to (column, row); the beast
    /// must exist in both weebeasts and teamColumn and both squares must be on the board, otherwise
    /// the call is dropped.
    /// </summary>
    [RPC]
    void moveWB(int wb, int column, int row)
    {
        if (!inRange(wb, weebeasts.Count) || !inRange(wb, teamColumn.Length) || !onBoard(column, row) || !onBoard(teamColumn[wb], teamRow[wb]))
        {
            return;
        }
        weebeasts[wb].GetComponent<AStarCharacter>().moveOtherTeamTo(graph, boxes[teamColumn[wb]][teamRow[wb]], boxes[column][row], true, wb);
    }

    /// <summary>
    /// Team 2 version of moveWB, reading enemyColumn and enemyRow and passing false.
    /// </summary>
    [RPC]
    void moveEn(int en, int column, int row)
    {
        if (!inRange(en, enemies.Count) || !inRange(en, enemyColumn.Length) || !onBoard(column, row) || !onBoard(enemyColumn[en], enemyRow[en]))
        {
            return;
        }
        enemies[en].GetComponent<AStarCharacter>().moveOtherTeamTo(graph, boxes[enemyColumn[en]][enemyRow[en]], boxes[column][row], false, en);
    }

    /// <summary>
    /// Like moveWB but calls moveAfterFinishMovement with the start and end squares only, without
    /// the graph.
    /// </summary>
    [RPC]
    void moveWBAfterFinishMovement(int wb, int column, int row)
    {
        if (!inRange(wb, weebeasts.Count) || !inRange(wb, teamColumn.Length) || !onBoard(column, row) || !onBoard(teamColumn[wb], teamRow[wb]))
        {
            return;
        }
        weebeasts[wb].GetComponent<AStarCharacter>().moveAfterFinishMovement(boxes[teamColumn[wb]][teamRow[wb]], boxes[column][row]);
    }

    /// <summary>
    /// Team 2 version of moveWBAfterFinishMovement.
    /// </summary>
    [RPC]
    void moveEnAfterFinishMovement(int en, int column, int row)
    {
        if (!inRange(en, enemies.Count) || !inRange(en, enemyColumn.Length) || !onBoard(column, row) || !onBoard(enemyColumn[en], enemyRow[en]))
        {
            return;
        }
        enemies[en].GetComponent<AStarCharacter>().moveAfterFinishMovement(boxes[enemyColumn[en]][enemyRow[en]], boxes[column][row]);
    }

    /// <summary>
    /// The team flag picks the list (true is weebeasts, false is enemies), and wb is checked only
    /// against the list it picks.
    /// </summary>
    [RPC]
    void windTo(int column, int row, int wb, bool team)
    {
        if (!onBoard(column, row) || !inRange(wb, team ? weebeasts.Count : enemies.Count))
        {
            return;
        }
        if (team)
        {
            weebeasts[wb].GetComponent<AStarCharacter>().windTo(boxes[column][row], team);
        }
        else
        {
            enemies[wb].GetComponent<AStarCharacter>().windTo(boxes[column][row], team);
        }
    }

    /// <summary>
    /// Makes it team 2's turn on this peer: yourturn false, selection and terrain-attack mode
    /// cleared, team 2 beasts activated, then poison_boxes_pain run for 1, 3 and 21 with false.
    /// </summary>
    [RPC]
    void send_turn_Client()
    {
        yourTurnPicture.SetActive(true);

        // avoid more than 1 action
        yourturn = false;
        selected = false;

        if (terrain_attack)
        {
            terrain_attack = false;
        }

        activate_turnbeast_Team2();

        poison_boxes_pain(1, false);
        poison_boxes_pain(3, false);
        poison_boxes_pain(21, false);

    }

    /// <summary>
    /// Mirror of send_turn_Client that makes it team 1's turn, with true in place of false.
    /// </summary>
    [RPC]
    void send_turn_Server()
    {
        yourTurnPicture.SetActive(true);

        // avoid more than 1 action
        yourturn = true;
        selected = false;

        if (terrain_attack)
        {
            terrain_attack = false;
        }

        activate_turnbeast();

        poison_boxes_pain(1, true);
        poison_boxes_pain(3, true);
        poison_boxes_pain(21, true);
    }

    // change the terrain of the specified box, destroying it and replacing with a new one
    [RPC]
    void change_Terrain(int column, int row, int el)
    {
        // el is 1-based: el = 1 uses squares[0], and el must be between 1 and squares.Length.
        if (!onBoard(column, row) || !inRange(el - 1, squares.Length))
        {
            return;
        }
        // The old square is destroyed before its slot is overwritten.
        Destroy(boxes[column][row]);

        // Same spacing as the board, e.g. column 3, row 7 becomes (30, 0, 70), named "box3-7" and
        // lifted by 0.1 below.
        Vector3 posicion = new Vector3(column * 10f, 0f, row * 10f);
        //Create the new Box
        boxes[column][row] = (GameObject)Instantiate(squares[el - 1], posicion, Quaternion.identity);
        boxes_element[column][row] = el;

        boxes[column][row].name = "box" + column + "-" + row;
        boxes[column][row].transform.parent = transform;
        boxes[column][row].transform.position += new Vector3(0f, 0.1f, 0f);

        terrain_height(column, row);

        float full_health = 1.00f;
        boxes_health[column][row] = full_health;

        // Fog of war and blocked squares are recomputed after the grid changes, so they reflect
        // the new square.
        setFogOfWar();
        updateBlockedBoxes();
    }

    [RPC]
    void particlesFX(int effect, Vector3 pos, Quaternion rot)
    {
        if (!inRange(effect, fx.Length))
        {
            return;
        }
        // Effect prefabs are spawned at the position and rotation sent by the caller.
        Instantiate(fx[effect], pos, rot);
    }

    [RPC]
    void particlesFX_changeTerrain(int effect, Vector3 pos, Quaternion rot)
    {
        if (!inRange(effect, fx_change.Length))
        {
            return;
        }
        Instantiate(fx_change[effect], pos, rot);
    }

    [RPC]
    void load_animation_attack_Team1(int num, string animation)
    {
        // num must index both the animation nodes and the beast list, as isAlive is asked about
        // the same slot.
        if (!inRange(num, weebeastsAnimNodes.Length) || !inRange(num, weebeasts.Count))
        {
            return;
        }
        // These six clips play once; any other name keeps the current wrap mode.
        if (animation == "Physical" || animation == "Elemental" || animation == "Item" || animation == "Conjunction" || animation == "Faint" || animation == "Damage")
        {
            weebeastsAnimNodes[num].animation.wrapMode = WrapMode.Once;
        }
        // A dead beast plays nothing.
        if (isAlive(true, num))
        {

            // Speed 2 plays the clip at twice its normal rate.
            weebeastsAnimNodes[num].animation[animation].speed = 2f;
            weebeastsAnimNodes[num].animation.Play(animation);

            // Idle is queued to fade in over 0.3 seconds once the clips already playing complete.
            weebeastsAnimNodes[num].animation.CrossFadeQueued("Idle", .3f, QueueMode.CompleteOthers);

        }
    }

    [RPC]
    void load_animation_attack_Team2(int num, string animation)
    {
        // Team 2 version of the Team1 animation RPC, using enemiesAnimNodes and enemies.
        if (!inRange(num, enemiesAnimNodes.Length) || !inRange(num, enemies.Count))
        {
            return;
        }
        if (animation == "Physical" || animation == "Elemental" || animation == "Item" || animation == "Conjunction" || animation == "Faint" || animation == "Damage")
        {
            enemiesAnimNodes[num].animation.wrapMode = WrapMode.Once;
        }
        if (isAlive(false, num))
        {

            enemiesAnimNodes[num].animation[animation].speed = 2f;
            enemiesAnimNodes[num].animation.Play(animation);

            enemiesAnimNodes[num].animation.CrossFadeQueued("Idle", .3f, QueueMode.CompleteOthers);

        }
    }

    /// <summary>
    /// Sets team 1 beast num's health; at zero or below the beast is removed, its card disabled on
    /// the player side, its position set to -2, and the GameOver scene loaded if its PLAYER_TYPE is
    /// PERSON.
    /// </summary>
    [RPC]
    //Load Health of Team1 Beasts
    void load_health_Team1(int num, float health)
    {
        // menuWB is only checked when player is true, because only then is a card updated below.
        if (!inRange(num, stats.Length) || player && !inRange(num, menuWB.Length))
        {
            return;
        }

        stats[num][(int)Stats.HEALTH] = health;
        if (stats[num][(int)Stats.HEALTH] <= 0)
        {
            StartCoroutine(Destroy_Weebeast(num));
            print("It is this one that is called 13");
            // Each peer's cards (menuWB) are its own team's: team 1's only on the player side.
            if (player)
            {
                menuWB[num].collider.enabled = false;
                Check_ids check = new Check_ids();
                menuWB[num].transform.FindChild("UISprite").GetComponent<UISprite>().spriteName = check.checkNameButton((int)stats[num][(int)Stats.PLAYER_TYPE], 69);
            }
            // -2 is off the board, so move RPCs naming this beast are dropped from now on.
            teamColumn[num] = -2;
            teamRow[num] = -2;
            if (stats[num][(int)Stats.PLAYER_TYPE] == (int)PlayerType.PERSON)
            {
                Application.LoadLevel("GameOver");
            }

        }
    }

    [RPC]
    //Load Health of Team2 Beasts
    void load_health_Team2(int num, float health)
    {
        // enemies.Count is checked too because the faint branch prints enemies[num].name.
        if (!inRange(num, enemystats.Length) || !player && !inRange(num, menuWB.Length) || !inRange(num, enemies.Count))
        {
            return;
        }

        // Team 2 version of the health update, writing enemystats and updating the card only on
        // the non-player side.
        enemystats[num][(int)Stats.HEALTH] = health;
        if (enemystats[num][(int)Stats.HEALTH] <= 0)
        {
            print(enemies[num].name);
           
			StartCoroutine(Destroy_Enemy(num));
            print("It is this one that is called 14");
            // Team 2's cards are on the other side only; the player side shows team 1's.
            if (!player)
            {
                menuWB[num].collider.enabled = false;
                Check_ids check = new Check_ids();
                menuWB[num].transform.FindChild("UISprite").GetComponent<UISprite>().spriteName = check.checkNameButton((int)enemystats[num][(int)Stats.PLAYER_TYPE], 69);
            }
            enemyColumn[num] = -2;
            enemyRow[num] = -2;

            if (enemystats[num][(int)Stats.PLAYER_TYPE] == (int)PlayerType.PERSON)
            {
                Application.LoadLevel("GameOver");
            }

        }
    }

    /// <summary>
    /// Called locally and as an RPC; reaching phase 2 also sets the beasts' animations.
    /// </summary>
    [RPC]
    public void change_currentstate()
    {
        // The console shows the phase before the increment.
        GUIConsole.text = "current++++++++ " + currentstate;
        currentstate++;

        //set weebeast animations
        if (currentstate == 2)
        {
            setAnimations();
        }
    }

    /// <summary>
    /// Received from the other peer when its team is placed, and called directly offline; the phase
    /// loop polls otherTeamReady.
    /// </summary>
    [RPC]
    public void readyToBattle()
    {
        GUIConsole.text = "Ready to battle";
        otherTeamReady = true;
    }

    [RPC]
    void damage(float dam, int t, bool isTeam1)
    {
        // The limit is numEn for team 2 offline and menuWB.Length otherwise, matching which card
        // array is read below.
        if (!inRange(t, offline && !isTeam1 ? numEn : menuWB.Length))
        {
            return;
        }
        // The label holds the running total of damage this turn. An empty label counts as 0.
        // Offline both teams share this device, and team 2's cards follow team 1's in menuWB2.
        Transform UILabel = (offline && !isTeam1 ? menuWB2[menuWB.Length + t] : menuWB[t]).transform.FindChild("UILabel");

		float dmg;
		
		if(UILabel.GetComponent<global::UILabel>().text != string.Empty){
	        dmg = float.Parse(UILabel.GetComponent<global::UILabel>().text);
		}else{
			dmg = 0;
		}
        dmg += dam;

        // Rounded to two decimals, e.g. a label of 12.5 plus dam 3.456 gives 15.956, 1595.6 rounds
        // to 1596, shown as 15.96.
        UILabel.GetComponent<global::UILabel>().text = string.Empty + Mathf.Round((dmg * 100f)) / 100f;
    }

    [RPC]
    void disableDamageLabels()
    {
        // The player side clears team 1's labels (menuWB); the other side clears team 2's labels
        // (menuWB2, after team 1's entries offline).
        if (player)
        {
            // numWB must not be larger than menuWB.Length, and numEn must fit menuWB2 in the same
            // way, since these loops index the arrays directly.
            for (int i = 0; i < numWB; i++)
            {
                menuWB[i].transform.FindChild("UILabel").GetComponent<UILabel>().text = string.Empty;
            }
        }
        else
        {
            for (int i = 0; i < numEn; i++)
            {
                menuWB2[offline ? menuWB.Length + i : i].transform.FindChild("UILabel").GetComponent<UILabel>().text = string.Empty;
            }
        }
    }

    // gather the focal point of the camera around the beasts
    void moveCameraCenter()
    {
        // A new target is taken only when exactly two touches both begin in the same frame.
        if (Input.touchCount == 2)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {

                if (Input.GetTouch(1).phase == TouchPhase.Began)
                {
                    Ray ray = cam.camera.ScreenPointToRay(Input.GetTouch(0).position);
                    RaycastHit hit;
                    // If a finger's ray hits nothing, that finger counts as the world origin in
                    // the midpoint.
                    Vector3 finger1Position = new Vector3();

                    if (Physics.Raycast(ray, out hit))
                    {
                        finger1Position = hit.point;
                    }

                    Ray ray2 = cam.camera.ScreenPointToRay(Input.GetTouch(1).position);
                    RaycastHit hit2;
                    Vector3 finger2Position = new Vector3();

                    if (Physics.Raycast(ray2, out hit2))
                    {
                        finger2Position = hit2.point;
                    }

                    cameraTarget = (finger1Position + finger2Position) / 2;

                }

            }
        }

        if (cameraTarget != center.transform.position)
        {
            // gather distance
            Vector3 distance = center.transform.position - cameraTarget;

            // Farther than about 3.16 units (squared distance 10), center turns toward the target
            // and moves 50 units per second, e.g. one unit per frame at 50 frames per second;
            // closer than that it snaps onto the target.
            if (distance.sqrMagnitude > 10)
            {
                center.transform.LookAt(cameraTarget);

                center.transform.Translate(Vector3.forward * Time.deltaTime * 50f);
            }
            else
            {
                center.transform.position = cameraTarget;
            }
        }

    }

    // look at the enemy when waiting your turn
    void lookEnemy()
    {
        // Needs at least one beast on each team: every living enemy turns toward team 1's last
        // beast (numWB - 1), and every living team 1 beast toward enemies[numEn - 1].
        for (int i = 0; i < numEn; i++)
        {
            if (isAlive(false, i))
            {
                enemies[i].transform.LookAt(weebeasts[numWB - 1].transform.position);
            }
        }

        for (int i = 0; i < numWB; i++)
        {
            if (isAlive(true, i))
            {
                weebeasts[i].transform.LookAt(enemies[numEn - 1].transform.position);
            }
        }
    }

}
