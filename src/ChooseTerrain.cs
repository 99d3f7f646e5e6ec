/*
 * A click opens the load panel, clears buttons left from an earlier opening, hides the size
 * choices and adds five LoadBoard buttons, one per save slot, hiding any slot without a saved
 * terrain.
 */
using UnityEngine;

public class ChooseTerrain : MonoBehaviour {
	public GameObject buttonPrefab;

	public ChooseTerrain () {
	}
	
	private void initialize () {
	}
	
	private void OnClick () {
		initialize ();
		
		GameObject slotButton;
		
		GameObject boardObj = GameObject.Find ("/Board");
		Sandbox sandbox = boardObj.GetComponent<Sandbox>();
				
		sandbox.loadingBoards.SetActive(true);
		
		// DestroyImmediate is needed here: Destroy only removes the object at the end of the
		// frame, so Find would keep returning the same clone and the loop would never end.
		while (GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LoadingBoards/LoadButton(Clone)")) {
			DestroyImmediate (GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LoadingBoards/LoadButton(Clone)"));
		}

		while (GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LoadingBoards/SaveButton(Clone)")) {
			DestroyImmediate (GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/LoadingBoards/SaveButton(Clone)"));
		}
			
		sandbox.smallBoard.SetActive(false);
		sandbox.mediumBoard.SetActive(false);
		sandbox.largeBoard.SetActive(false);
		
		string[] nameBoards = PlayerPrefsX.GetStringArray ("name");
		if (nameBoards == null || nameBoards.Length == 0) {
			nameBoards = new string[5];
			for (int i = 0; i < 5; i++) {
				nameBoards[i] = "Board " + (i+1);
			}
		}
		
		//Position where the button of the board will appear		
        Vector3 initial_pos = sandbox.loadWindow.transform.position;
		// n runs 2, 1, 0, -1, -2, so the slots sit 0.5, 0.25, 0, -0.25 and -0.5 above the window,
		// top to bottom.
		int n = 2;
        for (int i = 0; i < 5; i++){
		
			Vector3 pos =  new Vector3 (initial_pos.x, initial_pos.y + n*0.25f, initial_pos.z);
			slotButton = Instantiate(buttonPrefab, pos, Quaternion.identity) as GameObject;
			slotButton.transform.parent = GameObject.Find("/UI Root (2D)/Camera/Anchor/Panel/LoadingBoards").transform;
			slotButton.transform.localScale = new Vector3(0.01F, 0.01F, 0.01F);
			UIButton btn = slotButton.GetComponent<UIButton>();
			UILabel label = btn.GetComponentInChildren<UILabel>();

			LoadBoard loadTerrain = slotButton.GetComponent<LoadBoard> ();
			loadTerrain.numBoardChosen = i;
	
			label.text = nameBoards[i];
		
			// An empty stored array means nothing was saved in slot i, so its button is hidden.
			if (PlayerPrefsX.GetIntArray("terrain"+i).Length == 0) {
				slotButton.SetActive (false);
			}
		
			n--;
        }	
		
	}
	

}
