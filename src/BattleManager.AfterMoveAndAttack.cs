/*
 * Runs the battle steps that follow a move or an attack on a networked grid board, where each
 * unit's cell is its world position divided by 10 and rounded (x gives the column, z the row). The
 * shared fields selected_Beast_Number and target index parallel arrays: for team 1 these are
 * weebeasts, stats, teamRow, teamColumn and turnbeast; for team 2 they are enemies, enemystats,
 * enemyRow, enemyColumn and turnbeast_Team2. Each visible change is applied locally and then sent
 * by Photon RPC to the other client: the master sends with sendToOther, and any other client sends
 * with sendToMaster. A terrain attack chooses tiles by the attacker's team value, and each hit
 * tile goes through damage_terrain, which applies an element table, starts an effect once the
 * tile's health runs out, and ends the turn. A physical attack plays animations and effects, calls
 * physical_counter, removes a defeated unit, and changes the turn.
 */
using UnityEngine;

public partial class BattleManager : MonoBehaviour {

	#region Calculation Battle
	

	/// <summary>
	/// Called when the selected unit stops moving. It stores the unit's new grid cell, clears its
	/// turn flag, and tells the peer where it landed. It then shows the attack range, the cancel
	/// button and, for units that are not PERSON, the terrain button. It also recomputes
	/// conjunction for the moving side. boxPosition is not read here.
	/// </summary>
	public void setAfterMove(Transform boxPosition, bool isTeam1, bool afterSlideOnIce)
	{
		// The PhotonView on this object carries every RPC this method sends.
		PhotonView phView = PhotonView.Get(this);

		if (isTeam1) {
			// The cell is the position divided by 10 and rounded to the nearest int. For example,
			// z = 37.2 gives 3.72, which becomes row 4. Row comes from z and column from x.
			teamRow[selected_Beast_Number] = (int)Mathf.Round(weebeasts[selected_Beast_Number].transform.position.z / 10f);
			teamColumn[selected_Beast_Number] = (int)Mathf.Round(weebeasts[selected_Beast_Number].transform.position.x / 10f);
			
			turnbeast[selected_Beast_Number] = false;

            // Team 1 has two network messages with the same arguments (index, column, row).
            // moveWBAfterFinishMovement is sent after an ice slide, and moveWB after a normal
            // move.
            if (afterSlideOnIce)
            {
                // Routing rule used for every RPC in this file: the master sends to sendToOther,
                // and a non-master client sends to sendToMaster, so the other side of a two-player
                // match receives it.
                if (PhotonNetwork.isMasterClient)
                {
                    phView.RPC("moveWBAfterFinishMovement", sendToOther, selected_Beast_Number, teamColumn[selected_Beast_Number], teamRow[selected_Beast_Number]);
                }
                else
                {
                    phView.RPC("moveWBAfterFinishMovement", sendToMaster, selected_Beast_Number, teamColumn[selected_Beast_Number], teamRow[selected_Beast_Number]);
                }

            }
            else
            {

                if (PhotonNetwork.isMasterClient)
                {
                    phView.RPC("moveWB", sendToOther, selected_Beast_Number, teamColumn[selected_Beast_Number], teamRow[selected_Beast_Number]);
                }
                else
                {
                    phView.RPC("moveWB", sendToMaster, selected_Beast_Number, teamColumn[selected_Beast_Number], teamRow[selected_Beast_Number]);
                }
            }


			// attackRange runs only after the new row and column have been stored and sent.
			attackRange();
            cancelButton.SetActive(true);

            // PERSON units never get the terrain button. Every other PLAYER_TYPE does.
            if (stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON)
            {
                terrainButton.SetActive(true);
            }
            else
            {
                terrainButton.SetActive(false);
            }
		}
		else { //TEAM 2
			// Mirror of the team 1 branch, using the enemy arrays. Team 2 always sends moveEn and
			// has no separate ice-slide message.
			enemyRow[selected_Beast_Number] = (int)Mathf.Round(enemies[selected_Beast_Number].transform.position.z / 10f);
			enemyColumn[selected_Beast_Number] = (int)Mathf.Round(enemies[selected_Beast_Number].transform.position.x / 10f);
			
			turnbeast_Team2[selected_Beast_Number] = false;

            if (PhotonNetwork.isMasterClient)
            {
                phView.RPC("moveEn", sendToOther, selected_Beast_Number, enemyColumn[selected_Beast_Number], enemyRow[selected_Beast_Number]);
            }
            else
            {
                phView.RPC("moveEn", sendToMaster, selected_Beast_Number, enemyColumn[selected_Beast_Number], enemyRow[selected_Beast_Number]);
            }
			attackRange();
            cancelButton.SetActive(true);

            if (enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON)
            {
                terrainButton.SetActive(true);
            }
            else
            {
                terrainButton.SetActive(false);
            }
		}

        // conjunction is refreshed for whichever side just moved. Both branches end here, so it
        // holds after every move.
        conjunction = conjunction_could(isTeam1);

		// Clearing moving comes last, after the cell, RPCs and buttons are all updated.
		moving = false;
	}

    /// <summary>
    /// Re-syncs the stored grid cell of a unit that has already been pushed in the world. It finds
    /// the unit's index by comparing GameObject references, then recomputes row and column with the
    /// same divide-by-10 rounding as setAfterMove. It sends no RPC and does not touch turn flags or
    /// buttons.
    /// </summary>
    public void setAfterWindMoves(GameObject beast, bool isTeam1)
    {
        if (isTeam1)
        {
            int aux = 0;
            // Linear search: the loop leaves aux at the first index whose entry is the same object
            // as beast.
            for (; aux < numWB; aux++ )
            {
                if (weebeasts[aux] == beast)
                {
                    break;
                }
            }

            teamRow[aux] = (int) Mathf.Round(weebeasts[aux].transform.position.z / 10f);
            teamColumn[aux] = (int) Mathf.Round(weebeasts[aux].transform.position.x / 10f);
        }
        else 
        {
            int aux = 0;
            // Same reference search over the numEn enemy slots.
            for (; aux < numEn; aux++)
            {
                if (enemies[aux] == beast)
                {
                    break;
                }
            }

            enemyRow[aux] = (int)Mathf.Round(enemies[aux].transform.position.z / 10f);
            enemyColumn[aux] = (int)Mathf.Round(enemies[aux].transform.position.x / 10f);
        }
    }
	/// <summary>
	/// Previews an attack on the clicked tile. It runs only when boxes_el marks that tile with 2,
	/// the value this file also requires before terrain attacks. It enables the action buttons and
	/// fills infoBox with the attacker's name, level and health, a dashed separator, and the
	/// target's name, level, health and counter estimate. The target is the unit indexed by target
	/// on the opposing side.
	/// </summary>
	private void attackOnReach(Transform boxPosition, bool isTeam1)
	{
		print("This one then");
		int boxX;
		int boxZ;

		// The tile indices use the same rounding as unit positions. A box at x = 50 gives boxX 5.
		boxX = (int)Mathf.Round(boxPosition.position.x / 10f);
		boxZ = (int)Mathf.Round(boxPosition.position.z / 10f);

        // conjunction is recomputed before the switch because the non-Person branches choose
        // between actionButtons(3, false) and actionButtons(4, false) from it.
        conjunction = conjunction_could(isTeam1);

		if(isTeam1){
			// A team value of 4 takes the Person branch. Every other value takes default.
			switch(team[selected_Beast_Number]){
			case 4: //Person
                if (boxes_el[boxX][boxZ] == 2)
                {
                    // The Person branch hides the terrain button and shows no actionButtons set.
                    // Its attacker header uses checkNameButton instead of the element and type
                    // names.
                    terrainButton.SetActive(false);
                    Check_ids cI = new Check_ids();  
                    infoBox.text = "" + cI.checkNameButton((int)stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE],(int)stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]) + " - Level " + stats[selected_Beast_Number][(int)Stats.LEVEL] + "\n       Health: " + stats[selected_Beast_Number][(int)Stats.HEALTH] + "\n--------------------------\n";
                    // The target line depends on the target's PLAYER_TYPE: a non-PERSON target is
                    // labelled with element and type names, and a PERSON target with
                    // checkNameButton. counter_possible_estimate(1) is used whenever team 1
                    // attacks.
                    if (enemystats[target][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON)
					{
                        infoBox.text += "" + cI.checkElementId((int)enemystats[target][(int)Stats.ELEMENT_TYPE]) + " " + cI.checkTypeId((int)enemystats[target][(int)Stats.PLAYER_TYPE]) + " - Level " + enemystats[target][(int)Stats.LEVEL] + "\n       Health: " + enemystats[target][(int)Stats.HEALTH] + "\n" + counter_possible_estimate(1);
					}
					else{
                        infoBox.text += "" + cI.checkNameButton((int)enemystats[target][(int)Stats.PLAYER_TYPE], (int)enemystats[target][(int)Stats.ELEMENT_TYPE]) + " - Level " + enemystats[target][(int)Stats.LEVEL] + "\n       Health: " + enemystats[target][(int)Stats.HEALTH] + "\n" + counter_possible_estimate(1);
					}
                }
				
				break;
			default:

                // Non-Person attackers get action button set 3 when conjunction is false and set 4
                // when it is true.
                if (boxes_el[boxX][boxZ] == 2)
                {
                    if (!conjunction)
                    {
                        actionButtons(3, false);
                    }
                    else
                    {
                        actionButtons(4, false);
                    }

                    Check_ids cI = new Check_ids();
                    // The attacker header is element name, space, type name, " - Level", the
                    // level, and health on the next line. The separator then starts a new block
                    // for the target.
                    infoBox.text = "" + cI.checkElementId((int)stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])+" "+cI.checkTypeId((int)stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE])+" - Level "+stats[selected_Beast_Number][(int)Stats.LEVEL]+"\n       Health: "+stats[selected_Beast_Number][(int)Stats.HEALTH]+"\n-----------------------\n";
                    if (enemystats[target][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON)
                    {
                        infoBox.text += "" + cI.checkElementId((int)enemystats[target][(int)Stats.ELEMENT_TYPE]) + " " + cI.checkTypeId((int)enemystats[target][(int)Stats.PLAYER_TYPE]) + " - Level " + enemystats[target][(int)Stats.LEVEL] + "\n       Health: " + enemystats[target][(int)Stats.HEALTH] + "\n" + counter_possible_estimate(1);
                    }
                    else
                    {
                        infoBox.text += "" + cI.checkNameButton((int)enemystats[target][(int)Stats.PLAYER_TYPE], (int)enemystats[target][(int)Stats.ELEMENT_TYPE]) + " - Level " + enemystats[target][(int)Stats.LEVEL] + "\n       Health: " + enemystats[target][(int)Stats.HEALTH] + "\n" + counter_possible_estimate(1);
                    }
                }
				
				break;
			}
		}
		else{
            // Team 2 mirror: enemystats describes the attacker, stats describes the target, and
            // counter_possible_estimate is called with 2.
            switch (team2[selected_Beast_Number])
            {
                case 4: //Person
                    if (boxes_el[boxX][boxZ] == 2)
                    {
                        terrainButton.SetActive(false);
                        Check_ids cI = new Check_ids();
                        infoBox.text = "" + cI.checkNameButton((int)enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE], (int)enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]) + " - Level " + enemystats[selected_Beast_Number][(int)Stats.LEVEL] + "\n       Health: " + enemystats[selected_Beast_Number][(int)Stats.HEALTH] + "\n--------------------------\n";
                        if (stats[target][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON)
                        {
                            infoBox.text += "" + cI.checkElementId((int)stats[target][(int)Stats.ELEMENT_TYPE]) + " " + cI.checkTypeId((int)stats[target][(int)Stats.PLAYER_TYPE]) + " - Level " + stats[target][(int)Stats.LEVEL] + "\n       Health: " + stats[target][(int)Stats.HEALTH] + "\n" + counter_possible_estimate(2);
                        }
                        else
                        {
                            infoBox.text += "" + cI.checkNameButton((int)stats[target][(int)Stats.PLAYER_TYPE], (int)stats[target][(int)Stats.ELEMENT_TYPE]) + " - Level " + stats[target][(int)Stats.LEVEL] + "\n       Health: " + stats[target][(int)Stats.HEALTH] + "\n" + counter_possible_estimate(2);
                        }
                    }

                    break;
                default:

                    if (boxes_el[boxX][boxZ] == 2)
                    {
                        if (!conjunction)
                        {
                            actionButtons(3, false);
                        }
                        else
                        {
                            actionButtons(4, false);
                        }

                        Check_ids cI = new Check_ids();
                        infoBox.text = "" + cI.checkElementId((int)enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]) + " " + cI.checkTypeId((int)enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE]) + " - Level " + enemystats[selected_Beast_Number][(int)Stats.LEVEL] + "\n       Health: " + enemystats[selected_Beast_Number][(int)Stats.HEALTH] + "\n-----------------------\n";
                        if (stats[target][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON)
                        {
                            infoBox.text += "" + cI.checkElementId((int)stats[target][(int)Stats.ELEMENT_TYPE]) + " " + cI.checkTypeId((int)stats[target][(int)Stats.PLAYER_TYPE]) + " - Level " + stats[target][(int)Stats.LEVEL] + "\n       Health: " + stats[target][(int)Stats.HEALTH] + "\n" + counter_possible_estimate(2);
                        }
                        else
                        {
                            infoBox.text += "" + cI.checkNameButton((int)stats[target][(int)Stats.PLAYER_TYPE], (int)stats[target][(int)Stats.ELEMENT_TYPE]) + " - Level " + stats[target][(int)Stats.LEVEL] + "\n       Health: " + stats[target][(int)Stats.HEALTH] + "\n" + counter_possible_estimate(2);
                        }
                    }

                    break;
            }
		}
	}

    /// <summary>
    /// Performs an elemental terrain attack centred on the clicked tile, again only when boxes_el
    /// marks that tile with 2. For team 1 the attacker's team value picks the shape: 1 is the 3x3
    /// Water block, 2 is the single Fire tile, and 3 is the Earth plus. Team 1 has no default case,
    /// so any other value does nothing. Every hit tile shows an effect locally and on the peer,
    /// then goes to damage_terrain.
    /// </summary>
    public void attack_terrain_On_Reach(Transform boxPosition, bool isTeam1)
    {
        int boxX;
        int boxZ;

        boxX = (int)Mathf.Round(boxPosition.position.x / 10f);
        boxZ = (int)Mathf.Round(boxPosition.position.z / 10f);
        if (isTeam1)
        {
            switch (team[selected_Beast_Number])
            {
                case 1: //Water
                    if (boxes_el[boxX][boxZ] == 2)
                    {
                        // The effect id is the attacker's ELEMENT_TYPE minus one, so element 1
                        // plays effect 0 and element 3 plays effect 2.
                        int hazardID = (int) stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
                        hazardID--;

                        // Water hits the full 3x3 block around the target, up to 9 tiles. Tiles
                        // off the board and occupied tiles are skipped.
                        for (int i = boxX - 1; i < boxX + 2; i++)
                        {
                            // For boxX = 4 and boxZ = 7, i runs 3..5 and j runs 6..8, which gives
                            // the 3x3 block around (4, 7).
                            for (int j = boxZ-1; j < boxZ + 2; j++)
                            {
                                if (onBoard(i, j) && !somebody(i, j))
                                {
                                    // Each tile's world centre is its index times 10, with y = 10.
                                    // The effect is raised 0.1 above that.
                                    Vector3 boxVec = new Vector3((float)i * 10, 10, (float)j * 10);
                                    particlesFX(hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                    // The effect is shown here first and then sent to the peer
                                    // with the same id, position and rotation, so both screens
                                    // show it.
                                    PhotonView phView = PhotonView.Get(this);
                                    if (PhotonNetwork.isMasterClient)
                                    {
                                        phView.RPC("particlesFX", sendToOther, hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                    }
                                    else
                                    {
                                        phView.RPC("particlesFX", sendToMaster, hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                    }
                                    // damage_terrain reads selected_Beast_Number for the
                                    // attacker's stats. It also clears turn flags, calls
                                    // change_turn and hides buttons on every call.
                                    damage_terrain(i, j, isTeam1);
                                }
                            }
                        }
                    }

                    break;
                case 2: //Fire

                    if (boxes_el[boxX][boxZ] == 2)
                    {

                        int hazardID = (int) stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
                        hazardID--;
                        // Fire hits only the clicked tile. Its effect is placed 10.1 above the box
                        // transform's own position, not at a position rebuilt from the indices.
                        particlesFX(hazardID, boxPosition.position + new Vector3(0, 10.1f, 0), boxPosition.rotation);
                        PhotonView phView = PhotonView.Get(this);
                        if (PhotonNetwork.isMasterClient)
                        {
                            phView.RPC("particlesFX", sendToOther, hazardID, boxPosition.position + new Vector3(0, 10.1f, 0), boxPosition.rotation);
                        }
                        else
                        {
                            phView.RPC("particlesFX", sendToMaster, hazardID, boxPosition.position+ new Vector3(0, 10.1f, 0), boxPosition.rotation);
                        }
                        damage_terrain(boxX, boxZ, isTeam1);

                    }

                    break;
                // Earth hits a plus shape of up to 5 tiles: the centre tile and its four
                // orthogonal neighbours.
                case 3: //Earth

                    if (boxes_el[boxX][boxZ] == 2)
                    {

                        int hazardID = (int)stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
                        hazardID--;
                        // Both bounds are inclusive here, which visits the same 3x3 square as the
                        // Water loop.
                        for (int i = boxX - 1; i <= boxX + 1; i++)
                        {
                            for (int j = boxZ - 1; j <= boxZ + 1; j++)
                            {
                                if (onBoard(i, j))
                                {
                                    // Keeping only cells on the centre row or column trims the
                                    // square to a plus. For centre (4, 7) it hits (3, 7), (5, 7),
                                    // (4, 6), (4, 8) and (4, 7).
                                    if (i == boxX || j == boxZ)
                                    {
                                        // Occupied tiles are skipped after the board check, just
                                        // as Water skips them.
                                        if (!somebody(i, j))
                                        {
                                            Vector3 boxVec = new Vector3((float)i * 10, 10, (float)j * 10);
                                            particlesFX(hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                            PhotonView phView = PhotonView.Get(this);
                                            if (PhotonNetwork.isMasterClient)
                                            {
                                                phView.RPC("particlesFX", sendToOther, hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                            }
                                            else
                                            {
                                                phView.RPC("particlesFX", sendToMaster, hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                            }
                                            damage_terrain(i, j, isTeam1);
                                        }

                                    }
                                }
                            }
                        }
                    }

                    break;
            }
        }
        else
        {
            // Team 2 uses team2 and enemystats with the same shapes as team 1. Unlike team 1 it
            // has a default case.
            switch (team2[selected_Beast_Number])
            {
                case 1: //Water
                    if (boxes_el[boxX][boxZ] == 2)
                    {
                        int hazardID = (int) enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
                        hazardID--;

                        for (int i = boxX - 1; i < boxX + 2; i++)
                        {
                            for (int j = boxZ - 1; j < boxZ + 2; j++)
                            {
                                if (onBoard(i, j) && !somebody(i, j))
                                {
                                    Vector3 boxVec = new Vector3((float)i * 10, 10, (float)j * 10);
                                    particlesFX(hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                    PhotonView phView = PhotonView.Get(this);
                                    if (PhotonNetwork.isMasterClient)
                                    {
                                        phView.RPC("particlesFX", sendToOther, hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                    }
                                    else
                                    {
                                        phView.RPC("particlesFX", sendToMaster, hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                    }
                                    damage_terrain(i, j, isTeam1);
                                }
                            }
                        }
                    }

                    break;
                case 2: //Fire

                    if (boxes_el[boxX][boxZ] == 2)
                    {

                        int hazardID = (int)enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
                        hazardID--;
                        particlesFX(hazardID, boxPosition.position + new Vector3(0, 10.1f, 0), boxPosition.rotation);
                        PhotonView phView = PhotonView.Get(this);
                        if (PhotonNetwork.isMasterClient)
                        {
                            phView.RPC("particlesFX", sendToOther, hazardID, boxPosition.position + new Vector3(0, 10.1f, 0), boxPosition.rotation);
                        }
                        else
                        {
                            phView.RPC("particlesFX", sendToMaster, hazardID, boxPosition.position + new Vector3(0, 10.1f, 0), boxPosition.rotation);
                        }
                        damage_terrain(boxX, boxZ, isTeam1);

                    }

                    break;
                case 3: //Earth

                    // As for team 1, the target tile must be marked 2 (in the attack range).
                    if (boxes_el[boxX][boxZ] == 2)
                    {

                        int hazardID = (int)enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
                        hazardID--;
                        for (int i = boxX - 1; i <= boxX + 1; i++)
                        {
                            for (int j = boxZ - 1; j <= boxZ + 1; j++)
                            {
                                if (onBoard(i, j))
                                {
                                    if (i == boxX || j == boxZ)
                                    {
                                        if (!somebody(i, j))
                                        {
                                            Vector3 boxVec = new Vector3((float)i * 10, 10, (float)j * 10);
                                            particlesFX(hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                            PhotonView phView = PhotonView.Get(this);
                                            if (PhotonNetwork.isMasterClient)
                                            {
                                                phView.RPC("particlesFX", sendToOther, hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                            }
                                            else
                                            {
                                                phView.RPC("particlesFX", sendToMaster, hazardID, boxVec + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                                            }
                                            damage_terrain(i, j, isTeam1);
                                        }

                                    }
                                }
                            }
                        }
                    }

                    break;
                // Any other team 2 value hits only the clicked tile. Its effect sits 0.1 above the
                // box position, where Fire uses 10.1.
                default:
                    if (boxes_el[boxX][boxZ] == 2)
                    {
                        int hazardID = (int) enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
                        hazardID--;
                        particlesFX(hazardID, boxPosition.position +new Vector3(0,0.1f,0), boxPosition.rotation);
                        PhotonView phView = PhotonView.Get(this);
                        if (PhotonNetwork.isMasterClient)
                        {
                            phView.RPC("particlesFX", sendToOther, hazardID, boxPosition.position + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                        }
                        else
                        {
                            phView.RPC("particlesFX", sendToMaster, hazardID, boxPosition.position + new Vector3(0, 0.1f, 0), boxPosition.rotation);
                        }
                        damage_terrain(boxX, boxZ, isTeam1);
                    }
                    break;
            }
        }  

    }
    #endregion

    #region Physics related
    /// <summary>
    /// Damages one tile. It finds the attacker's element in the stats of the side given by isTeam1,
    /// finds the tile's element through simplify_element, and reads the damage from a 7x7 table of
    /// 0.25, 0.5 or 1. That damage is subtracted from boxes_health[i][j]. When the tile's health is
    /// at or below zero, a reward effect is started. In every case the attacker's turn flag is
    /// cleared, terrain_attack is reset, the turn changes, and the wait, item and terrain buttons
    /// are hidden.
    /// </summary>
    private void damage_terrain(int i, int j, bool isTeam1)
    {
        float damage = 0;

        print("simplify_element" + boxes_element[i][j]);
        // The simplified tile element picks the inner case. Results outside 1..7 deal 0 damage.
        int enemy_element = simplify_element(boxes_element[i][j]);
        float[] hazardStats;
        if (isTeam1)
        {
            hazardStats = stats[selected_Beast_Number];
        }
        else
        {
            hazardStats = enemystats[selected_Beast_Number];
        }

        // The outer switch is the attacker's element. An attacker element outside 1..7 leaves
        // damage at 0, so the health check still runs and the turn still ends.
        switch ((int)hazardStats[(int)Stats.ELEMENT_TYPE])
        {
            case 1:
                switch (enemy_element)
                {
                    case 1:
                        damage = 0.5f;
                        break;
                    case 2:
                        damage = 1f;
                        break;
                    case 3:
                        damage = 0.25f;
                        break;
                    case 4:
                        damage = 0.25f;
                        break;
                    case 5:
                        damage = 0.50f;
                        break;
                    case 6:
                        damage = 1f;
                        break;
                    case 7:
                        damage = 1f;
                        break;
                    default:
                        damage = 0;
                        break;
                }
                break;
            case 2:
                // Example: an attacker with element 2 on a tile whose simplified element is 3
                // deals 1. The same attacker on a tile of element 1 deals 0.25.
                switch (enemy_element)
                {
                    case 1:
                        damage = 0.25f;
                        break;
                    case 2:
                        damage = 0.5f;
                        break;
                    case 3:
                        damage = 1f;
                        break;
                    case 4:
                        damage = 0.5f;
                        break;
                    case 5:
                        damage = 1f;
                        break;
                    case 6:
                        damage = 0.25f;
                        break;
                    case 7:
                        damage = 0.25f;
                        break;
                    default:
                        damage = 0;
                        break;
                }
                break;
            case 3:
                switch (enemy_element)
                {
                    case 1:
                        damage = 1;
                        break;
                    case 2:
                        damage = 0.25f;
                        break;
                    case 3:
                        damage = 0.5f;
                        break;
                    case 4:
                        damage = 1f;
                        break;
                    case 5:
                        damage = 0.25f;
                        break;
                    case 6:
                        damage = 0.50f;
                        break;
                    case 7:
                        damage = 0.5f;
                        break;
                    default:
                        damage = 0;
                        break;
                }
                break;
            case 4:
                switch (enemy_element)
                {
                    case 1:
                        damage = 1;
                        break;
                    case 2:
                        damage = 0.5f;
                        break;
                    case 3:
                        damage = 0.25f;
                        break;
                    case 4:
                        damage = 0.50f;
                        break;
                    case 5:
                        damage = 1f;
                        break;
                    case 6:
                        damage = 0.25f;
                        break;
                    case 7:
                        damage = 0.5f;
                        break;
                    default:
                        damage = 0;
                        break;
                }
                break;
            case 5:
                switch (enemy_element)
                {
                    case 1:
                        damage = 0.5f;
                        break;
                    case 2:
                        damage = 0.25f;
                        break;
                    case 3:
                        damage = 1f;
                        break;
                    case 4:
                        damage = 0.25f;
                        break;
                    case 5:
                        damage = 0.5f;
                        break;
                    case 6:
                        damage = 1;
                        break;
                    case 7:
                        damage = 0.5f;
                        break;
                    default:
                        damage = 0;
                        break;
                }
                break;
            case 6:
                switch (enemy_element)
                {
                    case 1:
                        damage = 0.25f;
                        break;
                    case 2:
                        damage = 1f;
                        break;
                    case 3:
                        damage = 0.50f;
                        break;
                    case 4:
                        damage = 1f;
                        break;
                    case 5:
                        damage = 0.25f;
                        break;
                    case 6:
                        damage = 0.5f;
                        break;
                    case 7:
                        damage = 0.5f;
                        break;
                    default:
                        damage = 0;
                        break;
                }
                break;
            case 7:
                switch (enemy_element)
                {
                    case 1:
                        damage = 0.25f;
                        break;
                    case 2:
                        damage = 1f;
                        break;
                    case 3:
                        damage = 0.5f;
                        break;
                    case 4:
                        damage = 0.5f;
                        break;
                    case 5:
                        damage = 0.5f;
                        break;
                    case 6:
                        damage = 0.5f;
                        break;
                    case 7:
                        damage = 0.5f;
                        break;
                    default:
                        damage = 0;
                        break;
                }
                break;
            default: 
                break;
        }

        // Health is not clamped, so it can go negative. Any result of 0 or less counts as the tile
        // being broken.
        boxes_health[i][j] -= damage;
        if (isTeam1)
        {
            if (boxes_health[i][j] <= 0)
            {
                int finalValue;
                // The value passed to waitAndFX comes from the attacker's PLAYER_TYPE t and
                // ELEMENT_TYPE e. For t in 1..3 the branches all work out to 3*e - 3 + t: t=1, e=3
                // gives 6 + 1 = 7; t=2, e=3 gives 2*3 + 2 = 8; t=3, e=3 gives 9. For t=1 and e=1
                // the special case also gives 1, which matches the formula. Any other type gives
                // 1.
                switch ((int)stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE])
                {
                    case 1:
                        if (stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE] != 1)
                            finalValue = ((int)Mathf.Round(stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])) * 2 + ((int)Mathf.Round(stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])-2);
                        else
                            finalValue = 1;
                        break;
                    case 2:
                        finalValue = ((int)Mathf.Round(stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE])) * ((int)Mathf.Round(stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])) + ((int)Mathf.Round(stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])-1);
                        break;
                    case 3:
                        finalValue = ((int)Mathf.Round(stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE])) * ((int)Mathf.Round(stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]));
                        break;
                    default:
                        finalValue = 1;
                        break;
                }
                // The effect is placed 10 above the tile's box transform. The tile indices and the
                // computed value are passed along with it.
                StartCoroutine(waitAndFX(3, boxes[i][j].transform.position + new Vector3(0, 10, 0), boxes[i][j].transform.rotation, i, j, finalValue));
            }
            // The attacker's turn flag is cleared whether or not the tile broke.
            turnbeast[selected_Beast_Number] = false;
        }
        else
        {
            // Same logic as team 1, read from enemystats.
            if (boxes_health[i][j] <= 0)
            {
                int finalValue;
                switch ((int)enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE])
                {
                    case 1:
                        if (enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE] != 1)
                            finalValue = ((int)Mathf.Round(enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])) * 2 + ((int)Mathf.Round(enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]) - 2);
                        else
                            finalValue = 1;
                        break;
                    case 2:
                        finalValue = ((int)Mathf.Round(enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE])) * ((int)Mathf.Round(enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])) + ((int)Mathf.Round(enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]) - 1);
                        break;
                    case 3:
                        finalValue = ((int)Mathf.Round(enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE])) * ((int)Mathf.Round(enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]));
                        break;
                    default:
                        finalValue = 1;
                        break;
                }
                StartCoroutine(waitAndFX(3, boxes[i][j].transform.position + new Vector3(0, 10, 0), boxes[i][j].transform.rotation, i, j, finalValue));
            }
            turnbeast_Team2[selected_Beast_Number] = false;
        }

        // Every call ends the turn, even when damage was 0.
        terrain_attack = false;
        change_turn();
        this.waitButton.SetActive(false);
        itemButton.SetActive(false);
        terrainButton.SetActive(false);
    }

	/// <summary>
	/// Resolves a melee hit from the selected unit on the opposing unit at index target. The
	/// attacker's Physical animation and the target's Damage animation each play twice as fast and
	/// then cross-fade back to Idle. Both are mirrored to the peer. Effect 9 is shown 2 units above
	/// the target. physical_counter runs before the target's health is read, so the defeat check
	/// sees whatever that call leaves in the stats.
	/// </summary>
	public void physical_attack(bool isTeam1)
	{
		//Damage based physics
        PhotonView phView = PhotonView.Get(this);
		if (isTeam1) {
			//Animation_attack
            if (selected_Beast_Number != numWB-1)
            {
                // WrapMode.Once plays the clip a single time, and CrossFadeQueued then blends to
                // Idle over 0.3 seconds once it finishes.
                weebeastsAnimNodes[selected_Beast_Number].animation.wrapMode = WrapMode.Once;
                weebeastsAnimNodes[selected_Beast_Number].animation["Physical"].speed = 2;
                weebeastsAnimNodes[selected_Beast_Number].animation.Play("Physical");
                weebeastsAnimNodes[selected_Beast_Number].animation.CrossFadeQueued("Idle",0.3f);

                if (PhotonNetwork.isMasterClient)
                {
                    phView.RPC("load_animation_attack_Team1", sendToOther, selected_Beast_Number, "Physical");
                }
                else
                {
                    phView.RPC("load_animation_attack_Team1", sendToMaster, selected_Beast_Number, "Physical");
                }
            }

            particlesFX(9, enemies[target].transform.position + new Vector3(0, 2, 0), enemies[target].transform.rotation);
            if (PhotonNetwork.isMasterClient)
            {
                phView.RPC("particlesFX", sendToOther, 9, enemies[target].transform.position + new Vector3(0, 2, 0), enemies[target].transform.rotation);
            }
            else
            {
                phView.RPC("particlesFX", sendToMaster, 9, enemies[target].transform.position + new Vector3(0, 2, 0), enemies[target].transform.rotation);
            }
			// physical_counter is called after the hit effect and before the health check below.
			physical_counter(isTeam1);
            activate_camera_attacks(1, 1, -69);

            if (target != numEn - 1)
            {
                enemiesAnimNodes[target].animation.wrapMode = WrapMode.Once;
                enemiesAnimNodes[target].animation["Damage"].speed = 2;
                enemiesAnimNodes[target].animation.Play("Damage");
                enemiesAnimNodes[target].animation.CrossFadeQueued("Idle", 0.3f);

                if (PhotonNetwork.isMasterClient)
                {
                    phView.RPC("load_animation_attack_Team2", sendToOther, target, "Damage");
                }
                else
                {
                    phView.RPC("load_animation_attack_Team2", sendToMaster, target, "Damage");
                }
            }	
			// The attacker's turn flag is cleared before any defeat is handled.
			turnbeast[selected_Beast_Number] = false;

			// A defeated target is destroyed by the Destroy_Enemy coroutine. Its stored row and
			// column are set to -2.
			if(enemystats[target][(int)Stats.HEALTH] <= 0){
                
                print(enemies[target].name);
                StartCoroutine(Destroy_Enemy(target));
                print("It is this one that is called 3");
				enemyColumn[target] = -2;
				enemyRow[target] = -2;
				
                if (enemystats[target][(int)Stats.PLAYER_TYPE] == (int)PlayerType.PERSON)
                {
                    // If the defeated unit is a PERSON, the GameOver scene is requested. The rest
                    // of this method, including change_turn, still runs in this call.
                    Application.LoadLevel("GameOver");
                }      
			}
		}
		else {
            // Team 2 mirror: the enemy animates Physical, the weebeast at target takes Damage, and
            // the camera call passes 2 as its first argument.
            if (selected_Beast_Number != numEn - 1)
            {
                enemiesAnimNodes[selected_Beast_Number].animation.wrapMode = WrapMode.Once;
                enemiesAnimNodes[selected_Beast_Number].animation["Physical"].speed = 2;
                enemiesAnimNodes[selected_Beast_Number].animation.Play("Physical");
                enemiesAnimNodes[selected_Beast_Number].animation.CrossFadeQueued("Idle", 0.3f);

                if (PhotonNetwork.isMasterClient)
                {
                    phView.RPC("load_animation_attack_Team2", sendToOther, selected_Beast_Number, "Physical");
                }
                else
                {
                    phView.RPC("load_animation_attack_Team2", sendToMaster, selected_Beast_Number, "Physical");
                }
            }

            particlesFX(9, weebeasts[target].transform.position + new Vector3(0, 2, 0), weebeasts[target].transform.rotation);
            if (PhotonNetwork.isMasterClient)
            {
                phView.RPC("particlesFX", sendToOther, 9, weebeasts[target].transform.position + new Vector3(0, 2, 0), weebeasts[target].transform.rotation);
            }
            else
            {
                phView.RPC("particlesFX", sendToMaster, 9, weebeasts[target].transform.position + new Vector3(0, 2, 0), weebeasts[target].transform.rotation);
            }
            physical_counter(isTeam1);
            activate_camera_attacks(2, 1, -69);
            if (target != numWB - 1)
            {
                weebeastsAnimNodes[target].animation.wrapMode = WrapMode.Once;
                weebeastsAnimNodes[target].animation["Damage"].speed = 2;
                weebeastsAnimNodes[target].animation.Play("Damage");
                weebeastsAnimNodes[target].animation.CrossFadeQueued("Idle", 0.3f);

                if (PhotonNetwork.isMasterClient)
                {
                    phView.RPC("load_animation_attack_Team1", sendToOther, target, "Damage");
                }
                else
                {
                    phView.RPC("load_animation_attack_Team1", sendToMaster, target, "Damage");
                }
            }
			
			turnbeast_Team2[selected_Beast_Number] = false;
			
			// A defeated team 1 unit is removed by Destroy_Weebeast and its cell is set to -2, and
			// losing a PERSON loads GameOver.
			if(stats[target][(int)Stats.HEALTH] <= 0){
                StartCoroutine(Destroy_Weebeast(target));
                print("It is this one that is called 4");
				teamColumn[target] = -2;
				teamRow[target] = -2;
				
                if (stats[target][(int)Stats.PLAYER_TYPE] == (int)PlayerType.PERSON)
                {
                    Application.LoadLevel("GameOver");
                }    
			}
		}
		// Both sides end their turn here. Unlike damage_terrain, this method does not hide the
		// wait, item or terrain buttons.
		change_turn();
	}
    #endregion
}
