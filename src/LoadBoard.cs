using UnityEngine;

public class LoadBoard : MonoBehaviour {
	
	//Number of the board chosen 
	public int numBoardChosen;

	//Number of columns and rows of the board chosen
	int col;
	int row;

	void Start () {

	}
	
	
	/// <summary>
	/// Restores a saved slot's size, terrain and name into the editor.
	/// </summary>
	private void OnClick () {
		string[] nameBoards;
		
		GameObject boardObj = GameObject.Find ("/Board");
		GameObject Wheel;
		
		Sandbox sandbox = boardObj.GetComponent<Sandbox>();
		
		sandbox.loadingBoards.SetActive(false);
		
		if (PlayerPrefsX.GetStringArray ("name") != null) {
			nameBoards = PlayerPrefsX.GetStringArray ("name");

			//Columns and Rows of the boards
			col = PlayerPrefs.GetInt ("columns"+numBoardChosen);
			row = PlayerPrefs.GetInt ("rows"+numBoardChosen);
		
			//Board hasn't boxes
			if (!GameObject.Find ("/Board/0-0")) {
				assign_size ();
				sandbox.initialize_variables_board ();
			}
			//Check if the size of board has changed
			//New board
			//Change size board
			else if ((Sandbox.columns != col) || (Sandbox.rows != row)) {
				// Old boxes are destroyed while Sandbox.columns and rows still hold the old size,
				// so every box is reached.
				delete_boxes ();
				assign_size ();
				sandbox.initialize_variables_board ();
			}
		
			else {
				// With the same size, the existing boxes are reused and only repainted.
				assign_size ();
			}

			sandbox.initialize_sandbox ();

			Wheel = GameObject.Find ("Selection Wheel");
			SelectionWheel selectionWheel = Wheel.GetComponent<SelectionWheel>();
			
			selectionWheel.intialiseWheel();

			sandbox.saveButton.SetActive(true);
		
			//Load terrain chosen
			int[] terrainChosen = PlayerPrefsX.GetIntArray("terrain"+numBoardChosen);
			int k = 0;
		
			// Reads the same column-by-column order Done writes: index k = i*rows + j.
			for (int i = 0; i < col; i++) {
				for (int j = 0; j < row; j++) {
					// Subtracting one undoes the +1 that Done adds when saving.
					sandbox.boxes_element[i][j] = terrainChosen[k] - 1;
					k++;
				}
			}
			
			UIInput nameboard = sandbox.nameTerrain.GetComponent<UIInput> ();
			nameboard.text = nameBoards [numBoardChosen];

		}

		sandbox.load_boxes ();
	}
	
	//Assign size of Board
	void assign_size () {
		// Sandbox size is static, so this changes the size for every script that reads it.
		Sandbox.columns = col;
		Sandbox.rows = row;
	}
	
	//Destroy Board
	void delete_boxes () {
		for (int i = 0; i < Sandbox.columns; i++) {
			for (int j = 0; j < Sandbox.rows; j++) {
				Destroy (GameObject.Find ("/Board/" + i + "-" + j));
			}
		}
	}
}
