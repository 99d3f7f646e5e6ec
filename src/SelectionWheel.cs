using UnityEngine;

/// <summary>
/// Spins on its own until an angle window lines up, then shows one element family's three power
/// buttons on the board; drag or touch turns it by hand.
/// </summary>
public class SelectionWheel : MonoBehaviour {

    private bool autoRotate;
    private bool doneSelection;
    private float rotAmount;
    private GameObject miniWheel;
    private int selection;
    public Camera cam;
    private bool selected;


    //Initialising The Selection Wheel
	void Start () {
        // Starts spinning at once and may pick on the first frame an angle window matches.
        autoRotate = true;
        doneSelection = true;
        // Base spin rate in degrees per second; Update adds 1 each frame, so after 60 frames it is
        // 70.
        rotAmount = 10;
        miniWheel = GameObject.Find("Mini Wheel");
        selection = 0;
        selected = false;

    }



    //physics - Detect When dragged
    void FixedUpdate(){
        // Only a touch that begins over any collider arms dragging; the hit object is not checked.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                Ray ray = cam.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {

                    selected = true;
                }

            }
        }
        

        // Once armed, only the first touch's movement turns the wheel.
        if (selected == true && Input.touchCount>0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                //get the touch movement since the last frame
                Vector2 touchDelta = Input.GetTouch(0).deltaPosition;

                // A manual drag resets the auto-spin speed so a later auto-spin starts slow again.
                rotAmount = 10;
                autoRotate = false;
                float rotSpeed = 0.30f;

                // At 0.30 per pixel, a 100 pixel horizontal swipe turns 30 degrees.
                float turnAngle = rotSpeed * touchDelta.x;
                transform.Rotate(0, turnAngle, 0);
                // The mini wheel gets the same rotation so the two stay in step.
                miniWheel.transform.Rotate(0, turnAngle, 0);
                //for some reason the method says it's the y position that needs to be rotated to then effect the z? Must be focused on y
                doneSelection = false;
            }
        }

        // Lifting every finger of an armed touch allows a pick and disarms dragging.
        if (selected == true && Input.touchCount == 0)
        {
            doneSelection = true;
            selected = false;
        }
    }

    //Each update
    void Update(){

        //check for spin activation then rotates accelerating over time
        if (autoRotate == true)
        {
            // The mini wheel must take the same step every frame or the two drift apart.
            transform.Rotate(0, rotAmount * Time.deltaTime, 0);
            miniWheel.transform.Rotate(0, rotAmount * Time.deltaTime, 0);

            // Grows by frame count, not time, so speed-up depends on frame rate.
            rotAmount = rotAmount + 1f;
        }


        //get rotation of wheel and check selection
        if (transform.eulerAngles.x > 53 && transform.eulerAngles.x < 87 && transform.eulerAngles.y > 269 && transform.eulerAngles.y < 271 && doneSelection)
        {
            // Stops checking until the wheel leaves the window and doneSelection is set again, so
            // a window fires once per stop.
            doneSelection = false;
            autoRotate = false;

            //Only activate once, then deactivate the clicking wait.
            if(selection!=1){

                GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
                Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
                // initialize_sandbox runs before the three buttons are enabled, so one family's
                // buttons show at a time.
                myBoardObject.GetComponent<Sandbox>().initialize_sandbox();
                myBoard.scorchedearthButton.SetActive(true);
                myBoard.bonfireButton.SetActive(true);
                myBoard.flamethrowerButton.SetActive(true);
                // Each family has its own number; the matching window must set the same one or it
                // reloads every stop.
                selection = 1;

            }


        }
        else if (transform.eulerAngles.x > 42 && transform.eulerAngles.x < 77 && transform.eulerAngles.y > 89 && transform.eulerAngles.y < 91 && doneSelection)
        {
            doneSelection = false;
            autoRotate = false;
            if (selection != 2)
            {
                GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
                Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
                myBoardObject.GetComponent<Sandbox>().initialize_sandbox();
                myBoard.grassfieldsButton.SetActive(true);
                myBoard.overgrowthButton.SetActive(true);
                myBoard.swampButton.SetActive(true);
                selection = 2;
            }

        }
        else if ((transform.eulerAngles.x > 346 && transform.eulerAngles.x < 360 && transform.eulerAngles.y > 89 && transform.eulerAngles.y < 91 && doneSelection) || (transform.eulerAngles.x > 0 && transform.eulerAngles.x < 25 && transform.eulerAngles.y > 89 && transform.eulerAngles.y < 91 && doneSelection))
        {
            doneSelection = false;
            autoRotate = false;
            if (selection != 3)
            {
                GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
                Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
                myBoardObject.GetComponent<Sandbox>().initialize_sandbox();
                myBoard.lakeButton.SetActive(true);
                myBoard.puddlesButton.SetActive(true);
                myBoard.riverButton.SetActive(true);
                selection = 3;
            }

        }
        else if (transform.eulerAngles.x > 295 && transform.eulerAngles.x < 335 && transform.eulerAngles.y > 89 && transform.eulerAngles.y < 91 && doneSelection)
        {
            doneSelection = false;
            autoRotate = false;
            if (selection != 4)
            {
                GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
                Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
                myBoardObject.GetComponent<Sandbox>().initialize_sandbox();
                myBoard.earthquakeButton.SetActive(true);
                myBoard.stalagmitesButton.SetActive(true);
                myBoard.raiseearthButton.SetActive(true);
                selection = 4;
            }

        }
        else if (transform.eulerAngles.x > 273 && transform.eulerAngles.x < 295 && transform.eulerAngles.y > 269 && transform.eulerAngles.y < 271 && doneSelection)
        {
            doneSelection = false;
            autoRotate = false;
            if (selection != 5)
            {
                GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
                Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
                myBoardObject.GetComponent<Sandbox>().initialize_sandbox();
                myBoard.hurricaneButton.SetActive(true);
                myBoard.whirlwindButton.SetActive(true);
                myBoard.gustButton.SetActive(true);
                selection = 5;
            }

        }
        else if (transform.eulerAngles.x > 272 && transform.eulerAngles.x < 285 && transform.eulerAngles.y > 89 && transform.eulerAngles.y < 91 && doneSelection)
        {
            doneSelection = false;
            autoRotate = false;
            if (selection != 5)
            {
                GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
                Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
                myBoardObject.GetComponent<Sandbox>().initialize_sandbox();
                myBoard.hurricaneButton.SetActive(true);
                myBoard.whirlwindButton.SetActive(true);
                myBoard.gustButton.SetActive(true);
                selection = 5;
            }

        }
        else if (transform.eulerAngles.x > 269 && transform.eulerAngles.x < 271 && (transform.eulerAngles.z > 359 || transform.eulerAngles.z < 1) && doneSelection)
        {
            //have to check for both happen to happen so this works and done mess up the other 
            doneSelection = false;
            autoRotate = false;
            if (selection != 5)
            {
                GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
                Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
                myBoardObject.GetComponent<Sandbox>().initialize_sandbox();
                myBoard.hurricaneButton.SetActive(true);
                myBoard.whirlwindButton.SetActive(true);
                myBoard.gustButton.SetActive(true);
                selection = 5;
            }

        }
        else if (transform.eulerAngles.x > 307 && transform.eulerAngles.x < 346 && transform.eulerAngles.y > 269 && transform.eulerAngles.y < 271 && doneSelection)
        {
            doneSelection = false;
            autoRotate = false;
            if (selection != 6)
            {
                GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
                Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
                myBoardObject.GetComponent<Sandbox>().initialize_sandbox();
                myBoard.blizzardButton.SetActive(true);
                myBoard.icicleButton.SetActive(true);
                myBoard.icebeamButton.SetActive(true);
                selection = 6;
            }

        }
        else if (transform.eulerAngles.x > 0 && transform.eulerAngles.x < 37 && transform.eulerAngles.y > 269 && transform.eulerAngles.y < 271 && doneSelection)
        {
            doneSelection = false;
            autoRotate = false;
            if (selection != 7)
            {
                GameObject myBoardObject = GameObject.Find("/Board");// If you named your board "Board"
                Sandbox myBoard = myBoardObject.GetComponent<Sandbox>();
                myBoard.initialize_sandbox();
                myBoard.fogofwarButton.SetActive(true);
                myBoard.vortexButton.SetActive(true);
                myBoard.lifeleechplantsButton.SetActive(true);
                selection = 7;
            }

        }
        else
        {
            //Auto Rotate when at no spot
            if (doneSelection)
            {
                autoRotate = true;
            }
        }
    }

    //click and drag physics touch
    void OnMouseDrag()
    {
        // Mouse drag mirrors touch drag but reads vertical motion; at 2 per unit, an axis value of
        // 5 turns 10 degrees the other way.
        rotAmount = 10;
        autoRotate = false;

        float rotSpeed = 2f;

        float turnAngle = rotSpeed*Input.GetAxis("Mouse Y");
        transform.Rotate(0, -turnAngle, 0);
        miniWheel.transform.Rotate(0, -turnAngle, 0);
        //for some reason the method says it's the y position that needs to be rotated to then effect the z? Must be focused on y
        
        
    }


    //Triggered when no longer touching screen
    void OnMouseUp(){
        // Releasing the mouse lets the current angle pick a family.
        doneSelection = true;
    }

    //Triggered when hitting 
    void OnMouseDown()
    {
        // Pressing blocks picking while the wheel is held.
        doneSelection = false;
    }

    //Intialising Selection wheel for use after a battle, 
    public void intialiseWheel()
    {
        doneSelection = true;
        selection = 0;
    }
}
