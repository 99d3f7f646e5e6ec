using UnityEngine;

public class Done : MonoBehaviour {
	
	//Number of the board chosen 
	public int numBoardChoosen;
	
	void Start () {
	}
	
	/// <summary>
	/// Saves the current board into slot numBoardChoosen, but only once every box has an element.
	/// </summary>
	private void OnClick () {	
		bool allBoxesCompleted = true;	
		string[] nameBoards;
		string[] new_nameBoards = new string[5];
		int[][] terrain = new int[Sandbox.columns][];
		
		
		GameObject boardObj = GameObject.Find ("/Board");
		GameObject Wheel;
		Sandbox sandbox = boardObj.GetComponent<Sandbox>();
		UIInput nameboard = sandbox.nameTerrain.GetComponent<UIInput> ();
		
		//Check if all boxes are completed with element
		for (int i = 0; i < Sandbox.columns; i++) {			
			for (int j = 0; j < Sandbox.rows; j++){
				// This flag ends up true only when every box is filled.
				if (!sandbox.boxes_completed[i][j]) {
					allBoxesCompleted = false;
				}
			}
		}
		
		//if all boxes are completed
		if (allBoxesCompleted) {
			for (int i = 0; i < Sandbox.columns; i++) {
				terrain[i] = new int[Sandbox.rows];
					for (int j = 0; j < Sandbox.rows; j++) {
					// Elements are stored plus one; LoadBoard subtracts one again when reading.
					terrain[i][j] = sandbox.boxes_element [i][j] + 1;
					// ChooseTerrainSave hid the boxes while the slots were open; the board shows them again.
					sandbox.boxes[i][j].SetActive(true);
				}
			}
		
			for (int i = 0; i < 5; i++) {
				new_nameBoards[i] = "New";
			}
		
			if (PlayerPrefsX.GetStringArray ("name").Length > 0) {
				nameBoards = PlayerPrefsX.GetStringArray ("name");
				
				new_nameBoards = new string[5];
				
				// Existing names are copied into a fresh five-slot array, so unsaved slots keep
				// "New".
				for (int i = 0; i < nameBoards.Length; i++) {
					new_nameBoards[i] = nameBoards[i];
				}
			}
			
			// An empty name field leaves the slot's previous name unchanged.
			if (nameboard.text != string.Empty) {
				new_nameBoards[numBoardChoosen] = nameboard.text;
			}
			
			//Save in PlayerPrefs the new terrain chose
			
			//Terrain and columns, rows of the new terrain
			int[] terrainStockedInPlayerPrefs = new int[Sandbox.columns*Sandbox.rows];
					
				// Flattened column by column: k = i*rows + j, so with 15 rows box (2,3) lands at
				// 33.
				int k = 0;
				for (int i = 0; i < Sandbox.columns; i++) {
					for (int j = 0; j < Sandbox.rows; j++) {
						terrainStockedInPlayerPrefs[k] = terrain[i][j];
						k++;
					}
				}
			
				// Size is saved per slot so LoadBoard can rebuild the board before reading the
				// terrain.
				PlayerPrefs.SetInt("columns"+numBoardChoosen, Sandbox.columns);
				PlayerPrefs.SetInt("rows"+numBoardChoosen, Sandbox.rows);
			
				PlayerPrefsX.SetIntArray("terrain"+numBoardChoosen, terrainStockedInPlayerPrefs);
			
			//New name for the terrain
			PlayerPrefsX.SetStringArray("name", new_nameBoards);
					
				sandbox.board.SetActive(true);
				sandbox.loadButton.SetActive(true);
				sandbox.loadingBoards.SetActive(false);
				sandbox.initialize_sandbox();
				
				Wheel = GameObject.Find ("Selection Wheel");
				SelectionWheel selectionWheel = Wheel.GetComponent<SelectionWheel>();
				
				selectionWheel.intialiseWheel();
		}
		
	}
}
