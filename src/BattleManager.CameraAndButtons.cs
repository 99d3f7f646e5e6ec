/*
 * Drives the battle's attack camera, the turn's action buttons, the conjunction partner menu, a
 * networked action that resets stats, and the blocked-square grid, all on BattleManager state
 * shared with its other parts. An attack swaps the main camera cam for cam2, places and aims cam2
 * from the attacker's pose, and starts WaitAndEnableCamera, which swaps them back after a delay.
 * trick changes the living members of one side locally, then sends send_trick over Photon so the
 * other client applies the same change. The button methods only toggle GameObjects, with layouts
 * chosen by a state number, the selected creature's grid position and whether the match is
 * offline.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class BattleManager : MonoBehaviour
{
	/// <summary>
	/// Team 1 takes the attacker from weebeasts and the target from enemies, and any other team
	/// value swaps the two arrays. selected_Beast_Number and target must already index those
	/// arrays. Type 3 also needs friend to index the attacker's side, because that partner is
	/// turned toward the target as well.
	/// </summary>
	private void activate_camera_attacks(int team, int typeAttack, int friend = -69)
	{
		if (team == 1) 
		{
			cam2.SetActive (true);
			cam2.camera.enabled = true;
			cam.SetActive (false);
			cam.camera.enabled = false;

			// Type 0 frames the attacker alone. Example: an attacker at (10,0,5) puts cam2 at
			// (40,20,35), looking back at it, and the shot is held for 4 seconds.
			if(typeAttack == 0)
			{
				cam2.transform.position = weebeasts[selected_Beast_Number].transform.position;
				cam2.transform.rotation = weebeasts[selected_Beast_Number].transform.rotation;

				cam2.transform.position += new Vector3(0.0f,0.0f,30.0f);
				cam2.transform.position += new Vector3(0.0f,20.0f,0.0f);
				cam2.transform.position += new Vector3(30.0f,0.0f,0.0f);
				
				cam2.transform.LookAt(weebeasts[selected_Beast_Number].transform.position);
				
				StartCoroutine(WaitAndEnableCamera(4.0f));
			}
			else if(typeAttack == 3)
			{
				weebeasts[selected_Beast_Number].transform.LookAt(enemies[target].transform.position);
				weebeasts[friend].transform.LookAt(enemies[target].transform.position);
				cam2.transform.position = weebeasts[selected_Beast_Number].transform.position;
				cam2.transform.rotation = weebeasts[selected_Beast_Number].transform.rotation;
			}
			else
			{
				weebeasts[selected_Beast_Number].transform.LookAt(enemies[target].transform.position);
				cam2.transform.position = weebeasts[selected_Beast_Number].transform.position;
			}

			//Camera
			if(typeAttack != 0){
				// Every other type frames attacker and target from the side. z shifts by -20 when
				// the target's row is at or before the attacker's row, and otherwise by +20,
				// because subtracting -20 adds 20. Then cam2 moves 20 up and 30 toward -x.
				// Example: attacker at (10,0,5), enemyRow 2 and teamRow 3 give cam2 at
				// (-20,20,-15).
				if(enemyRow[target]<=teamRow[selected_Beast_Number])
				{
					cam2.transform.position += new Vector3(0.0f,0.0f,-20.0f);
				}
				else{
					cam2.transform.position -= new Vector3(0.0f,0.0f,-20.0f);
				}
				
				cam2.transform.position += new Vector3(0.0f,20.0f,0.0f);
				cam2.transform.position += new Vector3(-30.0f,0.0f,0.0f);
				// Aiming at the midpoint keeps both fighters in view. With the attacker at
				// (10,0,5) and the target at (30,0,25), cam2 looks at (20,0,15).
				Vector3 pos_Midhellite = (weebeasts[selected_Beast_Number].transform.position + enemies[target].transform.position)/2;
				cam2.transform.LookAt(pos_Midhellite);
				
				// Every non-zero type is held for the shorter 2 seconds.
				StartCoroutine(WaitAndEnableCamera(2.0f));
			}
		}
		else
		{
			cam2.SetActive (true);
			cam2.camera.enabled = true;
			cam.SetActive (false);
			cam.camera.enabled = false;
			if(typeAttack == 0)
			{
				cam2.transform.position = enemies[selected_Beast_Number].transform.position;
				cam2.transform.rotation = enemies[selected_Beast_Number].transform.rotation;
				
				cam2.transform.position += new Vector3(0.0f,0.0f,30.0f);
				cam2.transform.position += new Vector3(0.0f,20.0f,0.0f);
				cam2.transform.position += new Vector3(30.0f,0.0f,0.0f);
				
				cam2.transform.LookAt(enemies[selected_Beast_Number].transform.position);
				
				StartCoroutine(WaitAndEnableCamera(4.0f));
			}
			else if(typeAttack == 3)
			{
				enemies[selected_Beast_Number].transform.LookAt(weebeasts[target].transform.position);
				enemies[friend].transform.LookAt(weebeasts[target].transform.position);
				cam2.transform.position = enemies[selected_Beast_Number].transform.position;
				cam2.transform.rotation = enemies[selected_Beast_Number].transform.rotation;
			}
			else{
				enemies[selected_Beast_Number].transform.LookAt(weebeasts[target].transform.position);
				cam2.transform.position = enemies[selected_Beast_Number].transform.position;
			}

			//Camera
			if(typeAttack != 0){
				// This mirrors the team 1 rule with the roles swapped: the -20 z shift applies
				// when the target's row in teamRow is at or past the attacker's row in enemyRow.
				if(teamRow[target]>=enemyRow[selected_Beast_Number])
				{
					cam2.transform.position += new Vector3(0.0f,0.0f,-20.0f);
				}
				else{
					cam2.transform.position -= new Vector3(0.0f,0.0f,-20.0f);
				}
			
				cam2.transform.position += new Vector3(0.0f,20.0f,0.0f);
				cam2.transform.position += new Vector3(-30.0f,0.0f,0.0f);
				Vector3 pos_Midhellite = (weebeasts[target].transform.position + enemies[selected_Beast_Number].transform.position)/2;
				cam2.transform.LookAt(pos_Midhellite);
				
				StartCoroutine(WaitAndEnableCamera(2.0f));
			}
		}
	}

	/// <summary>
	/// Toggles both SetActive and the camera component, so each camera ends fully on or fully off
	/// once waitTime seconds have passed.
	/// </summary>
	private IEnumerator WaitAndEnableCamera(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		
		cam.SetActive (true);
		cam.camera.enabled = true;
		cam2.SetActive (false);
		cam2.camera.enabled = false;
	}

	
	//TRICK BUTTON (GANA PARTIDA)
	private void trick(int team)
	{
		// Only teams 1 and 2 act; any other value changes nothing and sends nothing.
		if (team == 1) 
		{
			for(int i = 0; i < numWB; i++) 
			{
				if(isAlive(true, i) == true)
				{
					// Only living members are touched. Indexes 0 and 2 and the HEALTH slot are set
					// to 100, and particle effect 7 plays 2 units above each creature.
					stats[i][0] = 100.0f;
					stats[i][2] = 100.0f;
					stats[i][(int)Stats.HEALTH] = 100.0f;
					
					particlesFX(7,weebeasts[i].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[i].transform.rotation);
				}
			}
			// The master sends to sendToOther and a non-master sends to sendToMaster, so in a
			// two-client match the call reaches the other side.
			PhotonView p1 = PhotonView.Get (this);
			if (PhotonNetwork.isMasterClient) {
				p1.RPC ("send_trick", sendToOther, 1);
			}
			else{
				p1.RPC ("send_trick", sendToMaster, 1);
			}
		}
		else if (team == 2) {
			for(int i = 0; i < numEn; i++) 
			{
				if(isAlive(false, i) == true)
				{
					enemystats[i][0] = 100.0f;
					enemystats[i][2] = 100.0f;
					enemystats[i][(int)Stats.HEALTH] = 100.0f;
					
					particlesFX(7,enemies[i].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[i].transform.rotation);
				}
			}
			PhotonView p1 = PhotonView.Get (this);
			if (PhotonNetwork.isMasterClient) {
				p1.RPC ("send_trick", sendToOther, 2);
			}
			else{
				p1.RPC ("send_trick", sendToMaster, 2);
			}
		}
	}

	/// <summary>
	/// Receives trick from the peer and applies the same stat change and effect. It sends no RPC of
	/// its own, so the change does not echo back.
	/// </summary>
	[RPC]
	private void send_trick(int team)
	{
		if (team == 1) 
		{
			for(int i = 0; i < numWB; i++) 
			{
				if(isAlive(true, i) == true)
				{
					stats[i][0] = 100.0f;
					stats[i][2] = 100.0f;
					stats[i][(int)Stats.HEALTH] = 100.0f;
					
					particlesFX(7,weebeasts[i].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[i].transform.rotation);
				}
			}
		}
		else if (team == 2) {
			for(int i = 0; i < numEn; i++) 
			{
				if(isAlive(false, i) == true)
				{
					enemystats[i][0] = 100.0f;
					enemystats[i][2] = 100.0f;
					enemystats[i][(int)Stats.HEALTH] = 100.0f;
					
					particlesFX(7,enemies[i].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[i].transform.rotation);
				}
			}
		}
	}

	/// <summary>
	/// Picks one of five layouts for the seven action buttons. Example: state 3 shows wait, item,
	/// physical and elemental, and hides terrain, conjunction and attack. Values above 4 leave
	/// those buttons as they were, while the cancel button is still set from cancel.
	/// </summary>
	public void actionButtons(byte state, bool cancel){
		//Checks for active buttons
		switch(state){
		case 0:
			this.waitButton.SetActive(false);
			this.itemButton.SetActive(false);
			this.terrainButton.SetActive(false);
			this.physicalButton.SetActive(false);
			this.elementalButton.SetActive(false);
			this.conjuctionButton.SetActive(false);
			this.attackButton.SetActive(false);
			break;
		case 1:
			this.waitButton.SetActive(true);
			this.itemButton.SetActive(true);
			this.terrainButton.SetActive(false);
			this.physicalButton.SetActive(false);
			this.elementalButton.SetActive(false);
			this.conjuctionButton.SetActive(false);
			this.attackButton.SetActive(true);
			break;
		case 2:
			this.waitButton.SetActive(true);
			this.itemButton.SetActive(true);
			this.terrainButton.SetActive(true);
			this.physicalButton.SetActive(false);
			this.elementalButton.SetActive(false);
			this.conjuctionButton.SetActive(false);
			this.attackButton.SetActive(true);
			break;
		case 3:
			this.waitButton.SetActive(true);
			this.itemButton.SetActive(true);
			this.terrainButton.SetActive(false);
			this.physicalButton.SetActive(true);
			this.elementalButton.SetActive(true);
			this.conjuctionButton.SetActive(false);
			this.attackButton.SetActive(false);
			break;
		case 4:
			this.waitButton.SetActive(true);
			this.itemButton.SetActive(true);
			this.terrainButton.SetActive(false);
			this.physicalButton.SetActive(true);
			this.elementalButton.SetActive(true);
			this.conjuctionButton.SetActive(true);
			this.attackButton.SetActive(false);
			break;
		}
		
		//Actions that can be undo
		if (cancel) {
			this.cancelButton.SetActive(true);		
		}else{
			this.cancelButton.SetActive(false);
		}
	}

	/// <summary>
	/// Returns from the conjunction partner menu to the main panel, with the attack-kind buttons
	/// hidden.
	/// </summary>
	public void backButtonConjuction(){
		panel.SetActive(true);
		physicalButton.SetActive(false);
		elementalButton.SetActive(false);
		conjuctionButton.SetActive(false);
		panel_conjuction.SetActive (false);
	}
	
	/// <summary>
	/// A teammate's button is shown only when it can join the selected creature, is alive, is not
	/// the selected one, and sits within one row and one column of it. Example: a creature selected
	/// at column 3, row 2 accepts columns 2 to 4 and rows 1 to 3.
	/// </summary>
	public void enableConjuctionFriendsMenu(){
		if (!offline) {
			if (player)
			{
				//Activa los botones necesarios dependiendo de la zona y es must force que esten activos.
				for(int i = 0; i < numWB-1; i++)
				{
					if(conjunction_compatible(i, player) == true && i != selected_Beast_Number && isAlive(player,  i) == true && 
					   ((teamColumn[i] >= teamColumn[this.selected_Beast_Number]-1) && (teamColumn[i] <= teamColumn[this.selected_Beast_Number]+1)) &&
					   ((teamRow[i] >= teamRow[this.selected_Beast_Number]-1) && (teamRow[i] <= teamRow[this.selected_Beast_Number]+1)))
					{ 
						conjuctionButtons[i].SetActive(true);
					}
					else
					{
						conjuctionButtons[i].SetActive(false);
					}
				}
			}
			else{
				for(int i = 0; i < numEn-1; i++)
				{
					if(conjunction_compatible(i, player) == true && i != selected_Beast_Number  && isAlive(player,  i) == true && 
					   ((enemyColumn[i] >= enemyColumn[this.selected_Beast_Number]-1) && (enemyColumn[i] <= enemyColumn[this.selected_Beast_Number]+1)) &&
					   ((enemyRow[i] >= enemyRow[this.selected_Beast_Number]-1) && (enemyRow[i] <= enemyRow[this.selected_Beast_Number]+1)))
					{
						conjuctionButtons[i].SetActive(true);
					}
					else
					{
						conjuctionButtons[i].SetActive(false);
					}
				}
			}
		} else {
			//Draw buttons it team conjuction by player
			if(player) {
				for(int i = 0; i < numWB-1; i++)
				{
					if(conjunction_compatible(i, player) == true && i != selected_Beast_Number && isAlive(player,  i) == true && 
					   ((teamColumn[i] >= teamColumn[this.selected_Beast_Number]-1) && (teamColumn[i] <= teamColumn[this.selected_Beast_Number]+1)) &&
					   ((teamRow[i] >= teamRow[this.selected_Beast_Number]-1) && (teamRow[i] <= teamRow[this.selected_Beast_Number]+1)))
					{ 
						conjuctionButtons[i].SetActive(true);
					}
					else
					{
						conjuctionButtons[i].SetActive(false);
					}
				}

				// Offline, the player's buttons occupy the low indexes, and every later button is
				// hidden so the enemy's entries stay off.
				for(int i = (numWB-1); i < conjuctionButtons.Length; i++)
				{
					conjuctionButtons[i].SetActive(false);
				}
			}
			else {
				//Draw buttons it enemy conjuction by enemy
				// Team 2's buttons follow team 1's as they were built (menuWB.Length), not the numWB
				// that falls when a team 1 creature dies.
				for(int i = 0; i < numEn-1; i++)
				{
					if(conjunction_compatible(i, player) == true && i != selected_Beast_Number &&  isAlive(player,  i) == true && 
					   ((enemyColumn[i] >= enemyColumn[this.selected_Beast_Number]-1) && (enemyColumn[i] <= enemyColumn[this.selected_Beast_Number]+1)) &&
					   ((enemyRow[i] >= enemyRow[this.selected_Beast_Number]-1) && (enemyRow[i] <= enemyRow[this.selected_Beast_Number]+1)))
					{
						// Enemy index i maps past team 1's block. With menuWB.Length 5, enemy 0
						// uses button 4.
						conjuctionButtons[(i + (menuWB.Length-1))].SetActive(true);
					}
					else
					{
						conjuctionButtons[(i + (menuWB.Length-1))].SetActive(false);
					}
				}

				//Enemy is not is not allowed conjuct with the friends
				for(int i = 0; i < (menuWB.Length-1); i++)
				{
					conjuctionButtons[i].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the 10 by 10 boxBlocking grid from blockedbox on each square of boxes_element. Both
	/// grids need at least 10 rows of 10. The result is a snapshot that does not follow later
	/// changes on its own.
	/// </summary>
	private void updateBlockedBoxes()
	{
		for(int i=0;i<10;i++)
		{
			for(int j=0;j<10;j++)
			{
				if(blockedbox(boxes_element[i][j]))
					boxBlocking[i][j]=true;
				else 
					boxBlocking[i][j]=false;
			}
		}
	}
}
