using UnityEngine;
using System.Collections.Generic;
using System;

public partial class BattleManager : MonoBehaviour {

		/**
		 * This is called by FrogMage.cs to determine if the FrogMage is "Hidden"
		 * and triggered by a later Weebeast in a later box. If so then do the actions demanded by
		 * this method. If not then don't do anything to this box.
		 */ 
		private void rivalHiddenOn_FOW(Transform boxPosition, int target, bool isTeam1){


			
			// Grid cells are 10 world units apart, so position / 10 rounded gives the cell index;
			// for example x = 37.2 gives 3.72, which rounds to column 4. Here x maps to the first
			// index and z to the second.
			int selected_COLUMN = (int)Mathf.Round(boxPosition.position.x / 10);
			int selected_ROW = (int)Mathf.Round(boxPosition.position.z / 10);
			
			// Only tiles marked 1 in boxes_el are acted on. The reach pass sets that flag, so any
			// tile it left at 0 does nothing here.
			if (boxes_el[selected_COLUMN][selected_ROW] == 1)
			{

				
				
				
				//This part is the team1 side meaning his weeBeast
				if (isTeam1){
					// The counter strike runs before the turn flag is cleared and before
					// change_turn, so its effects land while the attacker is still the selected
					// unit.
					FOW_hidden_counter(target,isTeam1);
					
					// Clearing this flag stops the revealed attacker from acting again this turn.
					turnbeast[selected_Beast_Number]=false;
				}
				//This part means the enemies
				else{
					FOW_hidden_counter(target,isTeam1);

					turnbeast_Team2[selected_Beast_Number]=false;

					
				} 
				
				
				// The turn passes on whichever side triggered the reveal.
				change_turn();
			}
			
			
			
			
		}
		
		/**
		 * This method simply counter attacks the attack executed. This is because the enemy is in a hidden state.
		 * 
		 * We have to do some tricky bits like,
		 * -Disable the FOW Image so we can see the enemy
		 * -We have to play their attack animation we as do with all characters
		 * -We have to give them a special "hidden" particle effect for that awesome look like they just popped out of the bushes.
		 * -After all that we Destroy the weebeast if they have no more health.
		 */ 
		private void FOW_hidden_counter(int target, bool isTeam1){
			
			
			// One PhotonView serves every RPC below. Each visual change runs locally and is then
			// sent to the other client. The master sends with sendToOther and the other client
			// sends with sendToMaster, so each effect plays once on each side.
			PhotonView photonView = PhotonView.Get(this);
			
			//If the attack is initiated by the weeBeast then hit the enemy
			if (isTeam1){

				//turn on the Enemy
				enemies[target].SetActive(true);

				// The last slot in the enemy array is skipped for the attack animation, and no
				// animation RPC is sent for it.
				if (target!= numEn-1){
					enemiesAnimNodes[target].animation.wrapMode = WrapMode.Once;
					enemiesAnimNodes[target].animation["Physical"].speed = 2;
					enemiesAnimNodes[target].animation.Play("Physical");
					enemiesAnimNodes[target].animation.CrossFadeQueued ("Idle", 0.3f, QueueMode.CompleteOthers);
					
					//RPC for the animation team2
					if (PhotonNetwork.isMasterClient)
					{
						// The other client replays the same clip by index, so both games must keep
						// the enemy arrays in the same order.
						photonView.RPC("load_animation_attack_Team2", sendToOther,target,"Physical");
					}
					else
					{
						photonView.RPC("load_animation_attack_Team2", sendToMaster,target ,"Physical");
					}	
				}
				
				// Effect 9 is placed 2 units above the attacker, which is the unit being hit back.
				// The RPCs below send the same id, position and rotation.
				particlesFX(9,weebeasts[selected_Beast_Number].transform.position+new Vector3(0.0f,2.0f,0.0f),weebeasts[selected_Beast_Number].transform.rotation);
				
				
				
				//Add RPC to send to other
				if (PhotonNetwork.isMasterClient)
				{
					photonView.RPC("particlesFX", sendToOther,9,weebeasts[selected_Beast_Number].transform.position+new Vector3(0.0f,2.0f,0.0f),weebeasts[selected_Beast_Number].transform.rotation);
				}
				else
				{
					photonView.RPC("particlesFX", sendToMaster,9,weebeasts[selected_Beast_Number].transform.position+new Vector3(0.0f,2.0f,0.0f),weebeasts[selected_Beast_Number].transform.rotation);
				}
				
				//trigger the cameras
				activate_camera_attacks(2,1,-69);
				
				
				
				//animation
				//We dont want our hidden frog getting killed after it is revealed
				if (selected_Beast_Number!= numWB-1){
					// The speed of 2 and WrapMode.Once make the clip play once at double rate.
					// CrossFadeQueued then returns to Idle over 0.3 s after the clip ends.
					weebeastsAnimNodes[selected_Beast_Number].animation.wrapMode = WrapMode.Once;
					weebeastsAnimNodes[selected_Beast_Number].animation["Damage"].speed = 2;
					weebeastsAnimNodes[selected_Beast_Number].animation.Play("Damage");
					weebeastsAnimNodes[selected_Beast_Number].animation.CrossFadeQueued ("Idle", 0.3f, QueueMode.CompleteOthers);
				
					//RPC for the animation team1
					if (PhotonNetwork.isMasterClient)
					{
						photonView.RPC("load_animation_attack_Team1", sendToOther,selected_Beast_Number,"Damage");
					}
					else
					{
						photonView.RPC("load_animation_attack_Team1", sendToMaster,selected_Beast_Number,"Damage");
					}	
				}
				
				
				
				
				// The attacker, selected_Beast_Number, is the unit that is checked and removed.
				if (stats[selected_Beast_Number][(int)Stats.HEALTH]<=0){
					
					StartCoroutine(Destroy_Weebeast(selected_Beast_Number));
					print("It is this one that is called 1");
					// -2 puts the unit outside the grid, so grid lookups by coordinate no longer
					// find it.
					teamColumn[selected_Beast_Number]=-2;
					teamRow[selected_Beast_Number]=-2;
					
					//The frog mage player loses
					if (stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE]==(int)PlayerType.PERSON){
						Application.LoadLevel("GameOver");
					}
					
					
					
				}
				
				
				
				
			//If the enemy send the attack first then the weeBeast should hit the enemy	
			}else{
				//Turn on the weebeast
				weebeasts[target].SetActive(true);

				// Same as the enemy-side branch: the last slot in the weebeast array does not play
				// the attack animation.
				if (target!= numWB-1){
					weebeastsAnimNodes[target].animation.wrapMode = WrapMode.Once;
					weebeastsAnimNodes[target].animation["Physical"].speed = 2;
					weebeastsAnimNodes[target].animation.Play("Physical");
					weebeastsAnimNodes[target].animation.CrossFadeQueued ("Idle", 0.3f, QueueMode.CompleteOthers);
				
					//RPC for the animation team1
					if (PhotonNetwork.isMasterClient)
					{
						photonView.RPC("load_animation_attack_Team1", sendToOther,target,"Physical");
					}
					else
					{
						photonView.RPC("load_animation_attack_Team1", sendToMaster, target,"Physical");
					}	
				}
					
				// In this branch the attacker is an enemy, so effect 9 and the camera are placed
				// at enemies[selected_Beast_Number].
				particlesFX(9,enemies[selected_Beast_Number].transform.position+new Vector3(0.0f,2.0f,0.0f),enemies[selected_Beast_Number].transform.rotation);
				
				
				
				//Add RPC to send to other
				if (PhotonNetwork.isMasterClient)
				{
					photonView.RPC("particlesFX", sendToOther,9,enemies[selected_Beast_Number].transform.position+new Vector3(0.0f,2.0f,0.0f),enemies[selected_Beast_Number].transform.rotation);
				}
				else
				{
					photonView.RPC("particlesFX", sendToMaster,9,enemies[selected_Beast_Number].transform.position+new Vector3(0.0f,2.0f,0.0f),enemies[selected_Beast_Number].transform.rotation);
				}
				
				//trigger the cameras
				activate_camera_attacks(1,1,-69);
				
				
				//animation
				//This codition make sure the last enemy( who is the FLasGRog) does not attack
				if (selected_Beast_Number!= numEn-1){
					enemiesAnimNodes[selected_Beast_Number].animation.wrapMode = WrapMode.Once;
					enemiesAnimNodes[selected_Beast_Number].animation["Damage"].speed = 2;
					enemiesAnimNodes[selected_Beast_Number].animation.Play("Damage");
					enemiesAnimNodes[selected_Beast_Number].animation.CrossFadeQueued ("Idle", 0.3f, QueueMode.CompleteOthers);
				
					//RPC for the animation team2
					if (PhotonNetwork.isMasterClient)
					{
						photonView.RPC("load_animation_attack_Team2", sendToOther,selected_Beast_Number,"Damage");
					}
					else
					{
						photonView.RPC("load_animation_attack_Team2", sendToMaster,selected_Beast_Number,"Damage");
					}	
				}
				
				//We dont want our hidden flag frog an be killed if he is counter attacked
				if (enemystats[selected_Beast_Number][(int)Stats.HEALTH]<=0){
					
					
					print(enemies[selected_Beast_Number].name);
					StartCoroutine(Destroy_Enemy(selected_Beast_Number));
					print("It is this one that is called 2");
					// -2 puts the unit outside the grid, the same as for team 1.
					enemyColumn[selected_Beast_Number]=-2;
					enemyRow[selected_Beast_Number]=-2;

					//The frog mage player loses
					if (enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE]==(int)PlayerType.PERSON){
						Application.LoadLevel("GameOver");
					}
					
					
				}
				
			}

		}

		/**
		 * This is a brief method basically saying if the possible movement occurs, then move into a new box and change
		 * the data that states which box the weebeast is located in.
		 */
		private void moveOnReach(Transform boxPosition, bool isTeam1) {
			
			// Same conversion as above: world x / 10 rounded is the first index and z / 10 is the
			// second.
			int selected_COLUMN = (int)Mathf.Round(boxPosition.position.x / 10);
			int selected_ROW = (int)Mathf.Round(boxPosition.position.z / 10);
			
			
			// Movement happens only into a tile that show_or_blockReachOfMove marked reachable
			// (1).
			if (boxes_el[selected_COLUMN][selected_ROW] == 1)
			{
				
				//If it is a square that has an element in it like woods fire etc..
				move_or_blockMovement(boxPosition,selected_COLUMN,selected_ROW,isTeam1);
				
				
			}
		}
		
		/**
		 * This subsequent is making sure that the desitination DOES have a terrain.
		 * If so the weebeast may be able to move but will spark hightened levels of power/weakness.
		 * If the weebeast is of the same element, then the weebeast may get additional bonuses such as speed in which this will be yet calculated later.
		 * If the weebeast is the opposite then the weebeast can still move but he will weaken his power somehow. (this is because weak against damage).
		 * 
		 * If the this movement does not provide any elemental tie to ones own element then the unit will move normally.
		 */ 
		private void move_or_blockMovement(Transform boxPosition, int i,int j, bool isTeam1)
		{
			// The tile's element is reduced to its base element so it can be compared with the
			// unit's element, which is stored as a float in column 7 of the stats.
			int simplifiedElement = simplify_element(boxes_element[i][j]);

			float beast_element;

			//Check whether the beast is from team 1 or the enemies
			if (isTeam1){
				beast_element=stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
			}else{
				beast_element=enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
			}

			


			// Only codes 16 and 18 change how a unit moves. A unit whose element does not match
			// the tile moves with the toIce flag set to true. Every other code moves normally.
			switch (boxes_element[i][j])
			{
				//Burn Box
				case 16:						
					if (simplifiedElement == beast_element)
					{
						move(boxPosition,false,isTeam1);
					}
					else //Weakness
					{
						move(boxPosition,true,isTeam1);
					}
					break;
				//Overgrown Box
				case 18:						
					if (simplifiedElement == beast_element)
					{
						move(boxPosition,false,isTeam1);
					}
					else //Weakness
					{
						move(boxPosition,true,isTeam1);
					}
					break;
				//Nothing Box
				default:
					move(boxPosition,false,isTeam1);
					break;
			}
		}

		/// <summary>
		/// This method has an empty body.
		/// </summary>
		private void checkForBlockadesInPath(int i, int j, bool isTeam1)
		{
		}
		
		/**
		 * This is so the element in the box is stronger  than the element within the allied unit. Therefore it can allow the beast to move
		 */ 
		private bool isElementalStronger(int weeBeastElement, int boxElement)
		{
			// Returns true when the unit's element is listed as able to pass the terrain code. Any
			// code not listed, and any element not listed for a code, gives false.
			switch (boxElement)
			{
				case 2:
				switch (weeBeastElement)
				{
				case 3: case 4:
					print("Destroy the bonfire");
					return true;
				default:
					return false;
				}
				case 5:
				switch (weeBeastElement)
				{
				case 6: case 7: case 1:
					print("Destroy the overgrowth");
					return true;
				default:
					return false;
				}
				case 11:
				switch (weeBeastElement)
				{
				case 3: case 6:
					return true;
				default:
					return false;
				}
				case 14:
				switch (weeBeastElement)
				{
				case 2: case 4:
					print("Destroy the whirlwind");
					return true;
				default:
					return false;
				}
				case 17:
				switch (weeBeastElement)
				{
				case 1: case 5:
					print("Destroy the Icicle");
					return true;
				default:
					return false;
				}
			}
			return false;
		}
		
		/**
		 * This method simply checks the possiblity of movement and also check if an
		 * enemy is on top of this spot. Can't move if an enemy is in an allied space.
		 */ 
		private void show_or_blockReachOfMove(int i, int j, bool isTeam1)
		{
			// This decides whether tile (i,j) is shown as reachable. It writes the result to
			// boxes_el (1 means Blue and reachable, 0 means Blank) and paints the tile through
			// SendMessage. The move methods above read only this flag.
			int simplifiedElement = simplify_element(boxes_element[i][j]);

			bool weaponeffect=false;

			int beast_Elemment;
			List<GameObject> enemy_list;

			//Check whether the beast is from team 1 or the enemies
			if (isTeam1){

				beast_Elemment=(int)stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
				
				// A team value of 4 ignores terrain rules: such a unit may enter any element tile.
				if (team[selected_Beast_Number]== (int)PlayerType.PERSON){
					weaponeffect=true;
				}

				enemy_list=enemies;
				
			}else{

				beast_Elemment=(int)enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];

				if (team2[selected_Beast_Number]== (int)PlayerType.PERSON){
					weaponeffect=true;
				}

				enemy_list=weebeasts;

			}

			// Codes 2, 5, 11, 14 and 17 block entry unless the unit's element matches, beats the
			// tile, or the unit has the weapon effect. Every branch then runs the same occupancy
			// and path checks as the default case.
			switch (boxes_element[i][j])
			{
				//Bonfire is active(Blockade Characters)
				case 2:						
					if (simplifiedElement == beast_Elemment || isElementalStronger(beast_Elemment,boxes_element[i][j]) || weaponeffect)
					{
						bool occupied = false;
						int occupant;
						if (isTeam1)
						{
							// The first check looks for an opposing unit on the tile. An opposing
							// unit that is inactive (still hidden) does not block, so a mover can
							// step onto it and set off the reveal.
							occupant = someTeam2(boxes[i][j].collider, ref occupied);
						}
						else
						{
							occupant = someTeam1(boxes[i][j].collider, ref occupied);
						}

						// If the helper reports no hit, occupant may be unset, but && short-circuits, so
						// enemy_list[occupant] is only read when occupied is true.
						if (occupied && enemy_list[occupant].activeSelf)
						{
							boxes[i][j].SendMessage("changeColour","Blank");
							boxes_el[i][j] = 0;
						}
						else
						{
							
							// The second check looks for a unit of the mover's own side. Such a
							// tile always blocks, whether that unit is active or not.
							occupied = false;
							if (!isTeam1)
							{
								occupant = someTeam2(boxes[i][j].collider, ref occupied);
							}
							else
							{
								occupant = someTeam1(boxes[i][j].collider, ref occupied);
							}
							if (occupied)
							{
								boxes[i][j].SendMessage("changeColour","Blank");
								boxes_el[i][j] = 0;
							}
							else
							{
								// boxBlocking is cleared before the path check. In the case 5 and
								// 14 branches it is cleared earlier, before the friendly check.
								boxBlocking[i][j] = false;

								if (isTeam1){
									// The path check starts from the mover's stored cell, indexed
									// [column][row], and always uses the ranger type. This is the
									// final reachability gate.
									if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
										boxes[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]], 
										boxes[i][j], AStarCharacter.weebeastType.ranger,isTeam1))
									{
										print("In Here");
										boxes[i][j].SendMessage("changeColour","Blue");
										boxes_el[i][j] = 1;
									}
									else
									{
										boxes[i][j].SendMessage("changeColour","Blank");
										boxes_el[i][j] = 0;
									}
								}else{

									
									if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
										boxes[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]], 
										boxes[i][j], AStarCharacter.weebeastType.ranger,isTeam1))
									{
										print("In|TGER Here");
										boxes[i][j].SendMessage("changeColour","Blue");
										boxes_el[i][j] = 1;
									}
									else
									{
										print("Cancel the amovement");
										boxes[i][j].SendMessage("changeColour","Blank");
										boxes_el[i][j] = 0;
									}
								}
							}
						}
					}
					else
					{
						print("This box is blocked because it is a bloackade" + i +" "+j);
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
					break;
				//DownPour is active
				case 5:						
					if (simplifiedElement == beast_Elemment || isElementalStronger(beast_Elemment,boxes_element[i][j]) || weaponeffect)
					{
						bool occupied = false;
						int occupant;
						
						if (isTeam1)
						{
							occupant = someTeam2(boxes[i][j].collider, ref occupied);
						}
						else
						{
							occupant = someTeam1(boxes[i][j].collider, ref occupied);
						}
						
						if (occupied && enemy_list[occupant].activeSelf)
						{
							boxes[i][j].SendMessage("changeColour","Blank");
							boxes_el[i][j] = 0;
						}
						else
						{
							boxBlocking[i][j] = false;
							
							occupied = false;
							if (!isTeam1)
							{
								occupant = someTeam2(boxes[i][j].collider, ref occupied);
							}
							else
							{
								occupant = someTeam1(boxes[i][j].collider, ref occupied);
							}
							
							if (occupied)
							{
								boxes[i][j].SendMessage("changeColour","Blank");
								boxes_el[i][j] = 0;
							}
							else if (isTeam1)
							{
								if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
									boxes[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]], 
									boxes[i][j], AStarCharacter.weebeastType.ranger,isTeam1))
								{
									boxes[i][j].SendMessage("changeColour","Blue");
									boxes_el[i][j] = 1;
								}
								else
								{
									boxes[i][j].SendMessage("changeColour","Blank");
									boxes_el[i][j] = 0;
								}
							}else{

								
								if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
									boxes[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]], 
									boxes[i][j], AStarCharacter.weebeastType.ranger,isTeam1))
								{
									boxes[i][j].SendMessage("changeColour","Blue");
									boxes_el[i][j] = 1;
								}
								else
								{
									boxes[i][j].SendMessage("changeColour","Blank");
									boxes_el[i][j] = 0;
								}
							}
						}
					}
					else
					{
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
					break;
				//Quicksand is active
				case 11:						
					if (simplifiedElement == beast_Elemment || isElementalStronger(beast_Elemment,boxes_element[i][j]) || weaponeffect)
					{
						bool occupied = false;
						int occupant;
						if (isTeam1)
						{
							occupant = someTeam2(boxes[i][j].collider, ref occupied);
						}
						else
						{
							occupant = someTeam1(boxes[i][j].collider, ref occupied);
						}
						if (occupied && enemy_list[occupant].activeSelf )
						{
							boxes[i][j].SendMessage("changeColour","Blank");
							boxes_el[i][j] = 0;
						}
						else
						{
							
							occupied = false;
							if (!isTeam1)
							{
								occupant = someTeam2(boxes[i][j].collider, ref occupied);
							}
							else
							{
								occupant = someTeam1(boxes[i][j].collider, ref occupied);
							}
							if (occupied)
							{
								boxes[i][j].SendMessage("changeColour","Blank");
								boxes_el[i][j] = 0;
							}
							else
							{
								boxBlocking[i][j] = false;

								if (isTeam1){
									if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
										boxes[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]], 
										boxes[i][j], AStarCharacter.weebeastType.ranger, isTeam1))
									{
										boxes[i][j].SendMessage("changeColour","Blue");
										boxes_el[i][j] = 1;
									}
									else
									{
										print("This one");
										boxes[i][j].SendMessage("changeColour","Blank");
										boxes_el[i][j] = 0;
									}

								}else{

									if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
										boxes[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]], 
										boxes[i][j], AStarCharacter.weebeastType.ranger, isTeam1))
									{
										boxes[i][j].SendMessage("changeColour","Blue");
										boxes_el[i][j] = 1;
									}
									else
									{
										print("That one");
										boxes[i][j].SendMessage("changeColour","Blank");
										boxes_el[i][j] = 0;
									}
								}
							}
						}
					}
					else
					{
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
					break;
				//WindBuffet is active
				case 14:						
					if (simplifiedElement == beast_Elemment || isElementalStronger(beast_Elemment,boxes_element[i][j]) || weaponeffect)
					{
						bool occupied = false;
						int occupant;
						if (isTeam1)
						{
							occupant = someTeam2(boxes[i][j].collider, ref occupied);
						}
						else
						{
							occupant = someTeam1(boxes[i][j].collider, ref occupied);
						}
						if (occupied && enemy_list[occupant].activeSelf)
						{
							boxes[i][j].SendMessage("changeColour","Blank");
							boxes_el[i][j] = 0;
						}
						else
						{
							boxBlocking[i][j] = false;
							
							occupied = false;
							if (!isTeam1)
							{
								occupant = someTeam2(boxes[i][j].collider, ref occupied);
							}
							else
							{
								occupant = someTeam1(boxes[i][j].collider, ref occupied);
							}
							if (occupied)
							{
								boxes[i][j].SendMessage("changeColour","Blank");
								boxes_el[i][j] = 0;
							}
							else if (isTeam1)
							{
								if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
									boxes[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]], 
									boxes[i][j], AStarCharacter.weebeastType.ranger, isTeam1))
								{
									boxes[i][j].SendMessage("changeColour","Blue");
									boxes_el[i][j] = 1;
								}
								else
								{
									boxes[i][j].SendMessage("changeColour","Blank");
									boxes_el[i][j] = 0;
								}
								
							}else{

								if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
									boxes[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]], 
									boxes[i][j], AStarCharacter.weebeastType.ranger,isTeam1))
								{
									boxes[i][j].SendMessage("changeColour","Blue");
									boxes_el[i][j] = 1;
								}
								else
								{
									boxes[i][j].SendMessage("changeColour","Blank");
									boxes_el[i][j] = 0;
								}
							}
						}
					}
					else
					{
						print("This box is blocked because it is a bloackade" + i +" "+j);
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
					break;
				//Icicle is active
				case 17:						
					if (simplifiedElement == beast_Elemment || isElementalStronger(beast_Elemment,boxes_element[i][j]) || weaponeffect)
					{
						bool occupied = false;
						int occupant;
						if (isTeam1)
						{
							occupant = someTeam2(boxes[i][j].collider, ref occupied);
						}
						else
						{
							occupant = someTeam1(boxes[i][j].collider, ref occupied);
						}
						if (occupied && enemy_list[occupant].activeSelf)
						{
							boxes[i][j].SendMessage("changeColour","Blank");
							boxes_el[i][j] = 0;
						}
						else
						{
							
							occupied = false;
							if (!isTeam1)
							{
								occupant = someTeam2(boxes[i][j].collider, ref occupied);
							}
							else
							{
								occupant = someTeam1(boxes[i][j].collider, ref occupied);
							}
							if (occupied)
							{
								boxes[i][j].SendMessage("changeColour","Blank");
								boxes_el[i][j] = 0;
							}
							else
							{
								boxBlocking[i][j] = false;

								if (isTeam1){
									if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
										boxes[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]], 
										boxes[i][j], AStarCharacter.weebeastType.ranger,isTeam1))
									{
										boxes[i][j].SendMessage("changeColour","Blue");
										boxes_el[i][j] = 1;
									}
									else
									{
										boxes[i][j].SendMessage("changeColour","Blank");
										boxes_el[i][j] = 0;
									}
								}else{

									
									if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
										boxes[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]], 
										boxes[i][j], AStarCharacter.weebeastType.ranger,isTeam1))
									{
										boxes[i][j].SendMessage("changeColour","Blue");
										boxes_el[i][j] = 1;
									}
									else
									{
										boxes[i][j].SendMessage("changeColour","Blank");
										boxes_el[i][j] = 0;
									}
								}
							}
						}
					}
					else
					{
						print("This box is blocked because it is a bloackade" + i +" "+j);
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
					break;
						
				//Empty Box
				default:					
					bool boxOccupied = false;
					int boxOccupant;
					
					if (isTeam1)
					{
						boxOccupant = someTeam2(boxes[i][j].collider, ref boxOccupied);
					}
					else
					{
						boxOccupant = someTeam1(boxes[i][j].collider, ref boxOccupied);
					}
					// Same rule as the terrain cases: a visible opponent blocks, and a hidden one
					// does not.
					if (boxOccupied && enemy_list[boxOccupant].activeSelf)
					{
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
					else
					{
						
						boxOccupied = false;
						if (!isTeam1)
						{
							boxOccupant = someTeam2(boxes[i][j].collider, ref boxOccupied);
						}
						else
						{
							boxOccupant = someTeam1(boxes[i][j].collider, ref boxOccupied);
						}
						if (boxOccupied)
						{
							boxes[i][j].SendMessage("changeColour","Blank");
							boxes_el[i][j] = 0;
						}
						else if (isTeam1)
						{
							if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
								boxes[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]], 
								boxes[i][j], AStarCharacter.weebeastType.ranger,isTeam1))
							{
								boxes[i][j].SendMessage("changeColour","Blue");
								boxes_el[i][j] = 1;
							}
							else
							{
								boxes[i][j].SendMessage("changeColour","Blank");
								boxes_el[i][j] = 0;
							}
						}else{

							if (selected_Beast.GetComponent<AStarCharacter>().isPossibleToMove(
								boxes[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]], 
								boxes[i][j], AStarCharacter.weebeastType.ranger,isTeam1))
							{
								boxes[i][j].SendMessage("changeColour","Blue");
								boxes_el[i][j] = 1;
							}
							else
							{
								boxes[i][j].SendMessage("changeColour","Blank");
								boxes_el[i][j] = 0;
							}
						}
					}
					break;
			}
			
		}

		public void setAfterMoveOnIce(Transform boxPosition,bool isTeam1){
			
			// As in the methods above, x / 10 is the column and the first index.
			int selected_COLUMN = (int)Mathf.Round(boxPosition.position.x / 10);
			int selected_ROW = (int)Mathf.Round(boxPosition.position.z / 10);
			
			
			// 8 is only the starting value for the loop. Range(0,4) on ints returns 0 to 3, so the
			// loop runs exactly once and choosenSide is one of four directions.
			int choosenSide = 8;
			
			while (choosenSide==8)
			{
				choosenSide=Mathf.RoundToInt(UnityEngine.Random.Range(0,4));
				
			}
			
			print("slide to " + choosenSide);
			
			
			
			//This part is the team1 side meaning his weeBeast
			if (isTeam1){
				// The stored cell is taken from the unit's actual position after the move, then
				// sent to the other client before the slide.
				teamRow[selected_Beast_Number]=(int)Mathf.Round(weebeasts[selected_Beast_Number].transform.position.z / 10);
				teamColumn[selected_Beast_Number]=(int)Mathf.Round(weebeasts[selected_Beast_Number].transform.position.x / 10);
				
				//Add RPC to send to other
				PhotonView photonView = PhotonView.Get(this);
				
				if (PhotonNetwork.isMasterClient)
				{
					photonView.RPC("moveWB", sendToOther,selected_Beast_Number,teamColumn[selected_Beast_Number],teamRow[selected_Beast_Number]);
				}
				else
				{
					photonView.RPC("moveWB", sendToMaster,selected_Beast_Number,teamColumn[selected_Beast_Number],teamRow[selected_Beast_Number]);
				}
				
				
				//Move conditions
				switch (choosenSide){
				case 0:

					// The bound of 9 assumes a 10 by 10 grid. A slide that would leave the grid is
					// dropped, and the unit stays where it is.
					if (selected_ROW < 9){
						// A slide needs a target cell that noWB accepts, with no opponent on it
						// and no blocking terrain. If any check fails, the unit stays put. Hidden
						// opponents also block here.
						bool free = noWB(boxes[selected_COLUMN][selected_ROW+1].collider,isTeam1);
						bool opponentThere = false;
						
						someTeam2(boxes[selected_COLUMN][selected_ROW+1].collider, ref opponentThere);
						if (free && !opponentThere  &&  !blockedbox(boxes_element[selected_COLUMN][selected_ROW+1])){
							
							moving = true;
							// The final true argument asks moveTo to do the slide movement. The
							// slide starts from the stored cell, which was just updated.
							selected_Beast.GetComponent<AStarCharacter>().moveTo(graph,
							                                                     boxes[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]], 
							                                                     boxes[selected_COLUMN][selected_ROW+1], 
							                                                     isTeam1,false,true);
						}
					}
					
					break;
					
				case 1:
					
					if (selected_ROW > 0){
						bool free = noWB(boxes[selected_COLUMN][selected_ROW-1].collider,isTeam1);
						bool opponentThere = false;
						
						someTeam2(boxes[selected_COLUMN][selected_ROW-1].collider, ref opponentThere);
						if (free && !opponentThere &&  !blockedbox(boxes_element[selected_COLUMN][selected_ROW-1])){
							
							moving = true;
							selected_Beast.GetComponent<AStarCharacter>().moveTo(graph,
							                                                     boxes[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]], 
							                                                     boxes[selected_COLUMN][selected_ROW-1], 
							                                                     isTeam1,false,true);
						}
					}
					
					break;
					
				case 2:
					
					if (selected_COLUMN < 9){
						bool free = noWB(boxes[selected_COLUMN+1][selected_ROW].collider,isTeam1);
						bool opponentThere = false;
						
						someTeam2(boxes[selected_COLUMN+1][selected_ROW].collider, ref opponentThere);
						if (free && !opponentThere &&  !blockedbox(boxes_element[selected_COLUMN+1][selected_ROW])){
							
							moving = true;
							selected_Beast.GetComponent<AStarCharacter>().moveTo(graph,
							                                                     boxes[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]], 
							                                                     boxes[selected_COLUMN+1][selected_ROW], 
							                                                     isTeam1,false,true);
						}
					}
					break;
				case 3:
					if (selected_COLUMN >0){
						bool free = noWB(boxes[selected_COLUMN-1][selected_ROW].collider,isTeam1);
						bool opponentThere = false;
						
						someTeam2(boxes[selected_COLUMN-1][selected_ROW].collider, ref opponentThere);
						if (free && !opponentThere &&  !blockedbox(boxes_element[selected_COLUMN-1][selected_ROW])){
							
							moving = true;
							selected_Beast.GetComponent<AStarCharacter>().moveTo(graph,
							                                                     boxes[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]], 
							                                                     boxes[selected_COLUMN-1][selected_ROW], 
							                                                     isTeam1,false,true);
						}
					}
					
					break;
				default:
					break;
				}
				
				
				//Make sure the weeBeast cannot move to any more spaces
				turnbeast[selected_Beast_Number]=false;
				
				// The terrain button stays hidden for the unit whose stats mark 6 as 4.
				if (stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE]!=(int)PlayerType.PERSON){
					terrainButton.SetActive(true);
				}
				else{
					terrainButton.SetActive(false);
				}
				
				//This part means the enemies, this code is the same as the wee beast area
			}else{
				enemyRow[selected_Beast_Number]=(int)Mathf.Round(enemies[selected_Beast_Number].transform.position.z / 10);
				enemyColumn[selected_Beast_Number]=(int)Mathf.Round(enemies[selected_Beast_Number].transform.position.x / 10);
				
				if (PhotonNetwork.isMasterClient)
				{
					PhotonView photonView = PhotonView.Get(this);
					photonView.RPC("moveEn", sendToOther,selected_Beast_Number,enemyColumn[selected_Beast_Number],enemyRow[selected_Beast_Number]);
				}
				else
				{
					PhotonView photonView = PhotonView.Get(this);
					photonView.RPC("moveEn", sendToMaster,selected_Beast_Number,enemyColumn[selected_Beast_Number],enemyRow[selected_Beast_Number]);
				}
				
				//Move conditions
				switch (choosenSide){
				case 0:
					if (selected_ROW < 9){
						bool free = noWB(boxes[selected_COLUMN][selected_ROW+1].collider,isTeam1);
						bool opponentThere = false;
						someTeam1(boxes[selected_COLUMN][selected_ROW+1].collider, ref opponentThere);
						if (free && !opponentThere &&  !blockedbox(boxes_element[selected_COLUMN][selected_ROW+1])){
							moving = true;
							
							
							selected_Beast.GetComponent<AStarCharacter>().moveTo(graph,
							                                                     boxes[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]], 
							                                                     boxes[selected_COLUMN][selected_ROW+1], 
							                                                     isTeam1,false,true);
						}
					}
					break;
					
				case 1:
					if (selected_ROW > 0){
						bool free = noWB(boxes[selected_COLUMN][selected_ROW-1].collider,isTeam1);
						bool opponentThere = false;
						someTeam1(boxes[selected_COLUMN][selected_ROW-1].collider, ref opponentThere);
						if (free && !opponentThere &&  !blockedbox(boxes_element[selected_COLUMN][selected_ROW-1])){
							moving = true;
							selected_Beast.GetComponent<AStarCharacter>().moveTo(graph,
							                                                     boxes[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]],
							                                                     boxes[selected_COLUMN][selected_ROW-1], 
							                                                     isTeam1,false,true);
						}
					}
					break;
					
				case 2:
					if (selected_COLUMN < 9){
						bool free = noWB(boxes[selected_COLUMN+1][selected_ROW].collider,isTeam1);
						bool opponentThere = false;
						someTeam1(boxes[selected_COLUMN+1][selected_ROW].collider, ref opponentThere);
						if (free && !opponentThere &&  !blockedbox(boxes_element[selected_COLUMN+1][selected_ROW])){
							moving = true;
							selected_Beast.GetComponent<AStarCharacter>().moveTo(graph,
							                                                     boxes[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]],
							                                                     boxes[selected_COLUMN+1][selected_ROW],
							                                                     isTeam1,false,true);
						}
					}
					break;
				case 3:
					
					if (selected_COLUMN >0){
						bool free = noWB(boxes[selected_COLUMN-1][selected_ROW].collider,isTeam1);
						bool opponentThere = false;
						someTeam1(boxes[selected_COLUMN-1][selected_ROW].collider, ref opponentThere);
						if (free && !opponentThere &&  !blockedbox(boxes_element[selected_COLUMN-1][selected_ROW])){
							moving = true;
							selected_Beast.GetComponent<AStarCharacter>().moveTo(graph,
							                                                     boxes[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]],
							                                                     boxes[selected_COLUMN-1][selected_ROW],
							                                                     isTeam1,false,true);
						}
					}
					
					break;
				default:
					break;
				}
				
				
				turnbeast_Team2[selected_Beast_Number]=false;
				
				
				if (enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE]!=(int)PlayerType.PERSON){
					terrainButton.SetActive(true);
				}
				else{
					terrainButton.SetActive(false);
				}
				
				
				
				
			}
			
			
			
			
			// moving is set to true before moveTo and cleared here right after, once conjunction
			// and attack range have been recomputed.
			conjunction = conjunction_could(isTeam1);
			attackRange();
			
			moving = false;
			
			cancelButton.SetActive(true);
			
			
			
		}
		
		private void move(Transform boxPosition, bool toIce,bool isTeam1)
		{
			
			
			
			
			
			
			// moving is set before moveTo starts the path.
			moving = true;
			
			if (isTeam1){
				selected_Beast.GetComponent<AStarCharacter>().moveTo(graph,
				                                                     boxes[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]],
				                                                     boxPosition.gameObject, 
				                                                     isTeam1,
				                                                     toIce,false);
			}else{
				selected_Beast.GetComponent<AStarCharacter>().moveTo(graph,
				                                                     boxes[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]],
				                                                     boxPosition.gameObject, 
				                                                     isTeam1,
				                                                     toIce,false);
			}
		}

}
