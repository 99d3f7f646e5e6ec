/*
 * Handles unit selection for both teams and builds the 10x10 tile board, mirroring it to the other
 * Photon client. Selecting a unit stores its grid cell, which is its world position divided by 10
 * and rounded, then sets up the action buttons, reach and conjunction state, and rewrites the info
 * box. The board owner (player true) creates every tile from the elementRow presets and sends one
 * loadTerrain RPC per tile, which the peer uses to build the same arrays. situatingZone then marks
 * team 1's start cells and asks the peer, by RPC, to mark team 2's.
 */
using UnityEngine;

public partial class BattleManager : MonoBehaviour
{
	public void selectCharacter(int i) {
		// A unit is selectable only if it is alive, its GameObject still exists (Unity's bool
		// check is false for destroyed objects), and it still has its turn.
		if (isAlive(true, i) && weebeasts[i] && turnbeast[i]) {
			selected_Beast = weebeasts[i];
			selected = true;
			// Grid cell example: a unit at x=30, z=47 gets row round(4.7)=5 and column
			// round(3.0)=3.
			teamRow[i] = (int) Mathf.Round(weebeasts[i].transform.position.z/10);		
			teamColumn[i] = (int) Mathf.Round(weebeasts[i].transform.position.x/10);
			
			latestRow = teamRow[i];		//	used to find if has moved
			latestColumn = teamColumn[i];	//	intialialize to staring location
			
			selected_Beast_Number = i;

			panel.SetActive(true);

			//	checks if beast is a Beast or a Person
			if (stats[i][(int)Stats.PLAYER_TYPE] != (float)PlayerType.PERSON) {
				// Non-person units get the combined attack-and-move buttons; persons get attack
				// only.
				actionButtons((int)Action.ATTACK_MOVE, false);
			}
			else {
				actionButtons((int)Action.ATTACK, false);
			}
			attackButton.GetComponent<attackRangeButton>().setLabelAttacking();
			reach(true);		//pass true, to tell that is for first player
			terrain_attack = false;
			conjunction = conjunction_could(true);

		}
		// This runs even when the selection above was refused, so clicking a dead or spent unit
		// still shows its stats, and the cancel button and conjunction panel are hidden either
		// way.
		Check_ids check_Ids = new Check_ids();
		if ((int)stats[i][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON) {
			infoBox.text = "" + check_Ids.checkElementId ((int)stats [i] [(int)Stats.ELEMENT_TYPE]) + " " + check_Ids.checkTypeId ((int)stats [i] [(int)Stats.PLAYER_TYPE]) + " - Level " + stats [i] [(int)Stats.LEVEL] + "\n       Health: " + stats[i][(int)Stats.HEALTH] + "\n\n\n\n\n";
		}
		else {
			infoBox.text = "" + check_Ids.checkNameButton ((int)stats [i] [(int)Stats.PLAYER_TYPE], (int)stats[i][(int)Stats.ELEMENT_TYPE]) +  " - Level " + stats [i] [(int)Stats.LEVEL] + "\n       Health: " + stats[i][(int)Stats.HEALTH] + "\n\n\n\n\n";
		}
		cancelButton.SetActive (false);
		panel_conjuction.SetActive (false);
	}


	/// <summary>
	/// Team 2 mirror of selectCharacter, using enemies, enemystats and turnbeast_Team2; unlike
	/// selectCharacter it does not activate panel.
	/// </summary>
	public void selectEnemie(int i) {
		if (isAlive(false, i) && enemies[i] && turnbeast_Team2[i]) {
			selected_Beast = enemies[i];
			selected = true;
			enemyRow[i] = (int) Mathf.Round(enemies[i].transform.position.z/10);		
			enemyColumn[i] = (int) Mathf.Round(enemies[i].transform.position.x/10);
			
			latestRow = enemyRow[i];		//used to find if hasmoved
			latestColumn = enemyColumn[i];	//intialialize to staring location
			
			selected_Beast_Number = i;
			
			if (enemystats[i][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON) {
				actionButtons((int)Action.ATTACK_MOVE, false);
			}
			else {
				actionButtons((int)Action.ATTACK, false);
			}
			attackButton.GetComponent<attackRangeButton>().setLabelAttacking();
			//below pass false, to tell that is the second player
			reach(false);
			terrain_attack = false;
			conjunction = conjunction_could(false);
		}
		Check_ids check_Ids = new Check_ids();
		if ((int)enemystats[i][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON) {
			infoBox.text = "" + check_Ids.checkElementId ((int)enemystats [i] [(int)Stats.ELEMENT_TYPE]) + " " + check_Ids.checkTypeId ((int)enemystats [i] [(int)Stats.PLAYER_TYPE]) + " - Level " + enemystats [i] [(int)Stats.LEVEL] + "\n       Health: " + enemystats[i][(int)Stats.HEALTH] + "\n\n\n\n\n";
		}
		else {
			infoBox.text = "" + check_Ids.checkNameButton ((int)enemystats [i] [(int)Stats.PLAYER_TYPE], (int)enemystats[i][(int)Stats.ELEMENT_TYPE]) +  " - Level " + enemystats [i] [(int)Stats.LEVEL] + "\n       Health: " + enemystats[i][(int)Stats.HEALTH] + "\n\n\n\n\n";
		}
		cancelButton.SetActive (false);
		panel_conjuction.SetActive (false);
	}
	
	//	-	-	-	-	-	-	-	-	-	- CREATING BITF
	
	private void creatingBoard() {
    
		//	Name of each squalre => "box[i,j]"

	    int[] terrain_lines = new int[10];   

		//  elementsBoard[i][j] == 1-----------------> Square Blue - Only character
		//  elementsBoard[i][j] == 2-----------------> Squeare Red - Hability, Attack or Movement
		//  boxes_el[i][j] == 3-----------------> Squeare Yellow - Support - Defence

		if (player) {	//creating boxes
			// c is the column (world x = c*10) and r the row (world z = r*10); every column's
			// arrays are allocated before its cells are filled.
			for (int c = 0; c < 10; c++) {		//	column
				boxes[c] = new GameObject[10];
				boxes_el[c] = new int[10];
                boxes_element[c] = new int[10];
                boxes_health[c] = new float[10];
                boxBlocking[c] = new bool[10];

                // Picks the preset tile layout for column c; each preset must hold at least 10
                // entries.
                switch (c) {
                    case 0:
                        terrain_lines = elementRow0;
                        break;
                    case 1:
                        terrain_lines = elementRow1;
                        break;
                    case 2:
                        terrain_lines = elementRow2;
                        break;
                    case 3:
                        terrain_lines = elementRow3;
                        break;
                    case 4:
                        terrain_lines = elementRow4;
                        break;
                    case 5:
                        terrain_lines = elementRow5;
                        break;
                    case 6:
                        terrain_lines = elementRow6;
                        break;
                    case 7:
                        terrain_lines = elementRow7;
                        break;
                    case 8:
                        terrain_lines = elementRow8;
                        break;
                    case 9:
                        terrain_lines = elementRow9;
                        break;
                }
                boxes_obstacles[c] = new GameObject[10];

                for (int r = 0; r < 10; r++) {	//	row
                    // rand is not random: it is the preset's index into squares for this cell.
                    int rand = terrain_lines[r];
				    Vector3 cubePos = new Vector3(c*10, 0, r*10);
                    boxes[c][r] = (GameObject) Instantiate(squares[rand], cubePos, Quaternion.identity);
                    boxes[c][r].SendMessage ("changeColour", "Blank");
					boxes_el[c][r] = 0;
					boxes[c][r].name = "box" + c + "-" + r;
					boxes[c][r].transform.parent = transform;

					// This 0.1 lift only lasts on wood tiles; terrain_height overwrites y for mud
					// and for other tiles.
					boxes[c][r].transform.position += new Vector3(0,0.1f,0);

                    // Element codes are the squares index plus one, so squares[6] gives code 7.
                    boxes_element[c][r] = rand + 1;

                    if (blockedbox(boxes_element[c][r])) {
						boxBlocking[c][r] = true;
					} else {
						boxBlocking[c][r] = false;
					}

                    terrain_height(c, r);

                    boxes_health[c][r] = 1f;

                    // Each of the 100 tiles sends its own RPC carrying (c, r, rand): the master
                    // sends it to sendToOther, any other client to sendToMaster.
                    PhotonView photonView = PhotonView.Get(this);
                    if (PhotonNetwork.isMasterClient) {
                        photonView.RPC("loadTerrain", sendToOther, c, r, rand);
                    } else {
                        photonView.RPC("loadTerrain", sendToMaster, c, r, rand);
                    }
                }
            }

			int range = 5;
			// Marks team 1's start zone around column 0, row 5.
			situatingZone(0, 5, range);

        }
	}

    /// <summary>
    /// Sets a tile's height by element code: mud (12) gets local y 40, wood tiles are handled by
    /// the branch below, and every other tile gets world y 2.
    /// </summary>
    private void terrain_height(int i, int j) {
        //If box is a Mud?
        if (boxes_element[i][j] == 12) {
            if (boxes[i][j].transform.localPosition.y != 40) {
                boxes[i][j].transform.localPosition = new Vector3(boxes[i][j].transform.localPosition.x, 40, boxes[i][j].transform.localPosition.z);
            }
        }
        //If box is a Tree?
        else if (simplify_element(boxes_element[i][j]) == (int)Element_tye.WOOD) {
            // GetComponentInChildren also searches the object itself, so this can return the
            // tile's own transform.
            Transform terrain_child =  boxes[i][j].GetComponentInChildren<Transform>();
            print("" + terrain_child.name + squares[6].name);
            // Only the tile made from squares[6] (code 7) is lowered to y = -2; other wood tiles
            // keep their height.
            if (terrain_child.position.y != -2 && boxes_element[i][j] == 7) {
                terrain_child.position = new Vector3(terrain_child.position.x, -2f, terrain_child.position.z);
            }
        }
        else {
            if (boxes[i][j].transform.position.y != 2) {
                boxes[i][j].transform.position = new Vector3(boxes[i][j].transform.position.x, 2, boxes[i][j].transform.position.z);
            }
        }
    }

	[RPC]
	private void loadTerrain(int i, int j, int rand) {
		//	Name of each squalre => "box[i,j]"
		if (!player) {
            // Rejects out-of-range column or tile indexes; the row's upper bound is checked
            // further down, after allocation.
            if (i < 0 || i >= boxes.Length || j < 0 || rand < 0 || rand >= squares.Length) {
                return;
            }
            // A column's arrays are created only when its j == 0 cell arrives, so later cells of a
            // column not yet allocated are dropped; a repeated j == 0 starts that column over.
            if (j == 0)
            {
                boxes[i] = new GameObject[10];
                boxes_el[i] = new int[10];
                boxes_element[i] = new int[10];
                boxes_health[i] = new float[10];
                boxBlocking[i] = new bool[10];
                boxes_obstacles[i] = new GameObject[10];
            }

            if (boxes[i] == null || j >= boxes[i].Length) {
                return;
            }

            // Builds the tile the same way as creatingBoard but sends no RPC, so nothing is echoed
            // back.
            Vector3 cubePos = new Vector3 (i*10, 0, j*10);
            boxes[i][j] = (GameObject) Instantiate(squares[rand], cubePos, Quaternion.identity);
            boxes[i][j].SendMessage ("changeColour", "Blank");
			boxes_el[i][j] = 0;
			boxes[i][j].name = "box" + i + "-" + j;
			boxes[i][j].transform.parent = transform;

            boxes_element[i][j] = rand + 1;
            boxes_health[i][j] = 1f;

            if (blockedbox(boxes_element[i][j])) {
				boxBlocking[i][j] = true;
			} else {
				boxBlocking[i][j] = false;
			}

            terrain_height(i, j);
        }
	}
	
	/// <summary>
	/// Marks columns c to c+1, rows r-1 to r+1, plus cell (c+2, r) as zone 1; with c=0, r=5 that is
	/// columns 0–1, rows 4–6 and cell (2,5), 7 cells. No bounds checks, so r must be 1–8 and c at
	/// most 7.
	/// </summary>
	private void situatingZone(int c, int r, int range) {
		for (int i = c; i < c+2; i++) {
			for (int j = r-1; j < r+2; j++) {
				boxes[i][j].SendMessage ("changeColour","Blue");
				boxes_el[i][j] = 1;
			}
		}
		boxes[c+2][r].SendMessage ("changeColour","Blue");
		boxes_el[c+2][r] = 1;

		// Only c and r go over the network; range is not sent.
		PhotonView photonView = PhotonView.Get(this);
		if (PhotonNetwork.isMasterClient) {
			photonView.RPC("situatingZone_team2", sendToOther, c, r);
		} else {
			photonView.RPC("situatingZone_team2", sendToMaster, c, r);
		}
	}
	
	[RPC]
	private void situatingZone_team2(int i, int j) {
		// The i and j arguments are ignored; the team 2 zone is fixed to mirror team 1's across
		// the board: columns 9 and 8, rows 4–6, plus cell (7,5).
		int c = 9;
		int r = 5;
		for (int a = c; a > c-2; a--) {
            for (int b = r - 1; b < r + 2; b++) {
                boxes[a][b].SendMessage("changeColour", "Blue");
                boxes_el[a][b] = 1;
            }
        }
        boxes[c - 2][r].SendMessage("changeColour", "Blue");
        boxes_el[c - 2][r] = 1;
	}
	
	//	- - - - - - CREATING BITF
	
	[RPC]
	void sendAvatar (int xhair, int hair, int beastarm, int beastleg, int beastbody,
					 int texture, int shader) {
        // Stores the rival's avatar part indices in fixed slots, in parameter order, so the sender
        // must pass them in this order.
        rivalAvatar[0] = xhair;
		rivalAvatar[1] = hair;
		rivalAvatar[2] = beastarm;
		rivalAvatar[3] = beastleg;
		rivalAvatar[4] = beastbody;
		rivalAvatar[5] = texture;
		rivalAvatar[6] = shader;
	}
	
	[RPC]
	void sendAvatarMaterials (int beastarm, int beastleg, int beastbody,
					 int texture, int shader, int hairtexture) {
        // Material indices use their own array and slot order, separate from rivalAvatar's.
        rivalAvatarMaterials[0] = beastarm;
		rivalAvatarMaterials[1] = beastleg;
		rivalAvatarMaterials[2] = beastbody;
		rivalAvatarMaterials[3] = texture;
		rivalAvatarMaterials[4] = shader;
		rivalAvatarMaterials[5] = hairtexture;
	}	
}
