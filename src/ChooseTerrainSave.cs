/*
 * A click switches to the save panel: editing controls and the board's boxes are hidden, old slot
 * buttons are removed, and five Done buttons are stacked, each carrying its slot index and its
 * stored name or New.
 */
using UnityEngine;

public class ChooseTerrainSave : MonoBehaviour {

	public GameObject buttonPrefab;
	
	void Start () {
	}
	
	private void OnClick () {		
		GameObject slotButton;
		
		GameObject boardObj = GameObject.Find ("/Board");
		Sandbox sandbox = boardObj.GetComponent<Sandbox>();

		// hide_elements_buttons also hides the name field and the wheels but shows the size
		// choices, so the size buttons are hidden again below.
		sandbox.hide_elements_buttons ();		
		sandbox.loadingBoards.SetActive(true);
		
		while (GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LoadingBoards/LoadButton(Clone)")) {
			DestroyImmediate (GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LoadingBoards/LoadButton(Clone)"));
		}

		while (GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LoadingBoards/SaveButton(Clone)")) {
			DestroyImmediate (GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LoadingBoards/SaveButton(Clone)"));
		}
		
		sandbox.smallBoard.SetActive(false);
		sandbox.mediumBoard.SetActive(false);
		sandbox.largeBoard.SetActive(false);

		// Boxes are found by their i-j names and hidden; Done shows them again when it saves the
		// board.
		for (int i = 0; i < Sandbox.columns; i++) {
			for (int j = 0; j < Sandbox.rows; j++) {
				GameObject box = GameObject.Find (i + "-" + j);
				box.SetActive (false);
			}	
		}
		
		string[] nameBoards;
		if (PlayerPrefsX.GetStringArray ("name").Length > 0) {
			nameBoards = PlayerPrefsX.GetStringArray ("name");
		}
		else {
			nameBoards = new string[5];
			
			for (int i = 0; i < 5; i++) {
				nameBoards[i] = "New";
			}
		}
		
		
		//Position where the button of the board will appear		
        Vector3 initial_pos = sandbox.loadWindow.transform.position;
		int n = 2;
        for (int i = 0; i < 5; i++){
		
			Vector3 pos =  new Vector3 (initial_pos.x, initial_pos.y + n*0.25f, initial_pos.z);
			slotButton = Instantiate(buttonPrefab, pos, Quaternion.identity) as GameObject;
			slotButton.transform.parent = GameObject.Find("/UI Root (2D)/Camera/Anchor/Panel/LoadingBoards").transform;
			slotButton.transform.localScale = new Vector3(0.01F, 0.01F, 0.01F);
			UIButton btn = slotButton.GetComponent<UIButton>();
			UILabel label = btn.GetComponentInChildren<UILabel>();
			

			// Every slot is offered, including empty ones; Done writes the board under this index.
			Done done = slotButton.GetComponent<Done> ();
			done.numBoardChoosen = i;
	
			label.text = nameBoards[i];
		
			n--;
        }
	}

}
