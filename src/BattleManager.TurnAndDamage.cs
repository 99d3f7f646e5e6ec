/*
 * Runs the turn-based grid battle between two teams of beasts and keeps it in step between two
 * networked peers. Beasts sit on a grid of boxes tracked by parallel column and row arrays, with
 * per-beast stat rows in stats and enemystats. The shared fields selected_Beast_Number and target
 * pick the acting beast and its victim. Actions such as drinking a potion mark the beast's turn as
 * spent and call change_turn, which hands play to the other team once no beast has a turn left and
 * applies wind pushes and terrain poison at that moment. Changes are applied locally and sent by
 * RPC, to the other peer from the master client and to the master otherwise, and the damage
 * helpers combine a type multiplier, an armor ratio and a random factor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class BattleManager : MonoBehaviour {

	//Functions
	
	//Conjunction attack functions
	private bool conjunction_could(bool isTeam1){
		// Looks for an ally of the selected beast that touches it on the board, diagonals
		// included: column and row must each differ by at most 1, so a beast at column 3, row 4
		// pairs with one at column 4, row 5. The first such neighbour that passes
		// conjunction_compatible ends the scan with true. With no such neighbour the result stays
		// false.
		bool couldb = false;
		if (isTeam1) {
			for (int i = 0; i < numWB-1; i++) {
				if (i != selected_Beast_Number &&
				    Mathf.Abs(teamColumn [selected_Beast_Number] - teamColumn [i]) <= 1 &&
				    Mathf.Abs(teamRow [selected_Beast_Number] - teamRow [i]) <= 1) {
					couldb = conjunction_compatible (i, isTeam1);
					if (couldb) {
						break;
					}
				}
			}
		} else {
			for (int i = 0; i < numEn-1 ; i++) {
				if (i != selected_Beast_Number &&
				    Mathf.Abs(enemyColumn [selected_Beast_Number] - enemyColumn [i]) <= 1 &&
				    Mathf.Abs(enemyRow [selected_Beast_Number] - enemyRow [i]) <= 1) {
					couldb = conjunction_compatible (i, isTeam1);
					if(couldb){
						break;
					}
				}
			}
		}
		return couldb;
	}
	/// <summary>
	/// Same adjacency and element test as conjunction_could, but for one given ally index. There is
	/// no self check here. Passing the selected beast's own index gives a distance of 0 and then
	/// true for any element from 1 to 7, since each element is compatible with itself.
	/// </summary>
	private bool conjunction_could_friend(int friend, bool isTeam1){
		bool couldb = false;
		if (isTeam1) {
			if(
			   Mathf.Abs(teamColumn [selected_Beast_Number] - teamColumn [friend]) <= 1 &&
			   Mathf.Abs(teamRow [selected_Beast_Number] - teamRow [friend]) <= 1){
				couldb = conjunction_compatible(friend, isTeam1);
			}
		} else {
			if(
			   Mathf.Abs(enemyColumn [selected_Beast_Number] - enemyColumn [friend]) <= 1 &&
			   Mathf.Abs(enemyRow [selected_Beast_Number] - enemyRow [friend]) <= 1){
				couldb = conjunction_compatible(friend, isTeam1);
			}
		}
		return couldb;
	}
	/// <summary>
	/// Element pairing table for conjunction attacks, read from the ELEMENT_TYPE stat of both
	/// beasts. Each element pairs with itself, and the extra pairs are 1-5, 2-4, 3-6, 5-7 and 6-7.
	/// The table is symmetric, so swapping striker and friend gives the same answer. A striker
	/// element outside 1 to 7 falls through the switch and yields false, and the float stats are
	/// compared with exact equality.
	/// </summary>
	private bool conjunction_compatible(int friend, bool isTeam1){
		bool compatible = false;
		float[] striker, beast_friend;
		if (isTeam1) {
			striker = stats [selected_Beast_Number];
			beast_friend = stats [friend];
		} else {
			striker = enemystats [selected_Beast_Number];
			beast_friend = enemystats [friend];
		}
		switch((int)striker[(int)Stats.ELEMENT_TYPE]){
		case 1:
			if( beast_friend[(int)Stats.ELEMENT_TYPE] == 1 || beast_friend[(int)Stats.ELEMENT_TYPE] == 5 ){
				compatible = true;
			}
			break;
		case 2: 
			if( beast_friend[(int)Stats.ELEMENT_TYPE] == 2 || beast_friend[(int)Stats.ELEMENT_TYPE] == 4 ){
				compatible = true;
			}
			break;
		case 3: 
			if( beast_friend[(int)Stats.ELEMENT_TYPE] == 3 || beast_friend[(int)Stats.ELEMENT_TYPE] == 6 ){
				compatible = true;
			}
			break;
		case 4:
			if( beast_friend[(int)Stats.ELEMENT_TYPE] == 4 || beast_friend[(int)Stats.ELEMENT_TYPE] == 2 ){
				compatible =true;
			}
			break;
		case 5:
			if( beast_friend[(int)Stats.ELEMENT_TYPE] == 5 || beast_friend[(int)Stats.ELEMENT_TYPE] == 1 || beast_friend[(int)Stats.ELEMENT_TYPE] == 7 ){
				compatible = true;
			}
			break;
		case 6: 
			if( beast_friend[(int)Stats.ELEMENT_TYPE] == 6 || beast_friend[(int)Stats.ELEMENT_TYPE] == 3 || beast_friend[(int)Stats.ELEMENT_TYPE] == 7 ){
				compatible = true;
			}
			break;
		case 7:
			if( beast_friend[(int)Stats.ELEMENT_TYPE] == 7 || beast_friend[(int)Stats.ELEMENT_TYPE] == 5 || beast_friend[(int)Stats.ELEMENT_TYPE] == 6 ){
				compatible = true;
			}
			break;
		}
		return compatible;
	}

	public void drink_potion(bool isTeam1){
		// The turn flag is cleared before change_turn so that change_turn counts this beast as
		// done. If it was the team's last beast, the turn passes, with its wind and poison
		// effects, before the heal below is applied. With no potions left the beast still loses
		// its turn and nothing else happens.
		if (isTeam1) {
			turnbeast [selected_Beast_Number] = false;
			change_turn ();
			if(potions_number > 0){
				// The starting row is copied into the stat row, so every stat returns to its
				// starting value, not only health (index 5), and later damage leaves it as it was.
				initial_stats[selected_Beast_Number].CopyTo(stats[selected_Beast_Number], 0);
				// The master and client branches do the same work and differ only in the RPC
				// target: the master sends to sendToOther and a client sends to sendToMaster. The
				// health value sent is the one just restored.
				PhotonView photonView = PhotonView.Get(this);
				if(PhotonNetwork.isMasterClient){
					photonView.RPC("load_health_Team1", sendToOther, selected_Beast_Number, stats[selected_Beast_Number][(int)Stats.HEALTH]);
					// Effect index 10 plays 2 units above the beast, first locally and then on the
					// peer, so both screens show it.
					particlesFX(10, weebeasts [selected_Beast_Number].transform.position + new Vector3(0f, 2f, 0f), weebeasts [selected_Beast_Number].transform.rotation);
					photonView.RPC("particlesFX", sendToOther, 10, weebeasts [selected_Beast_Number].transform.position + new Vector3(0f, 2f, 0f), weebeasts [selected_Beast_Number].transform.rotation);

					// Potions are counted per team, potions_number for team 1 and potions_number2
					// for team 2, and a potion is only spent when the heal happens.
					potions_number --;
					
					activate_camera_attacks(1, 0, -69);

					// The potion clip plays once at double speed. CrossFadeQueued with
					// CompleteOthers waits for it to finish and then blends back to Idle over 0.3
					// seconds.
					weebeastsAnimNodes[selected_Beast_Number].animation.wrapMode = WrapMode.Once;
					weebeastsAnimNodes[selected_Beast_Number].animation["Potion"].speed = 2f;
					weebeastsAnimNodes [selected_Beast_Number].animation.Play ("Potion");
					weebeastsAnimNodes [selected_Beast_Number].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.CompleteOthers);
					photonView.RPC("load_animation_attack_Team1", sendToOther, selected_Beast_Number, "Potion");

				} else {
					photonView.RPC("load_health_Team1", sendToMaster, selected_Beast_Number, stats[selected_Beast_Number][(int)Stats.HEALTH]);
					particlesFX(10, weebeasts [selected_Beast_Number].transform.position + new Vector3(0f, 2f, 0f), weebeasts [selected_Beast_Number].transform.rotation);
					photonView.RPC("particlesFX", sendToMaster, 10, weebeasts [selected_Beast_Number].transform.position + new Vector3(0f, 2f, 0f), weebeasts [selected_Beast_Number].transform.rotation);

					potions_number --;

					activate_camera_attacks(1, 0, -69);



					weebeastsAnimNodes [selected_Beast_Number].animation.wrapMode = WrapMode.Once;
					weebeastsAnimNodes [selected_Beast_Number].animation["Potion"].speed = 2f;
					weebeastsAnimNodes [selected_Beast_Number].animation.Play ("Potion");
					weebeastsAnimNodes [selected_Beast_Number].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.CompleteOthers);
					photonView.RPC("load_animation_attack_Team1", sendToMaster, selected_Beast_Number,"Potion");
				}
			}
		} else {
			// Mirror of the team 1 branch, using the enemy arrays, potions_number2 and the team 2
			// camera.
			turnbeast_Team2 [selected_Beast_Number] = false;
			change_turn ();
			if(potions_number2 > 0){
				initial_enemystats[selected_Beast_Number].CopyTo(enemystats[selected_Beast_Number], 0);
				PhotonView photonView = PhotonView.Get(this);
				if(PhotonNetwork.isMasterClient){
					photonView.RPC("load_health_Team2", sendToOther, selected_Beast_Number, enemystats[selected_Beast_Number][(int)Stats.HEALTH]);
					particlesFX(10, enemies [selected_Beast_Number].transform.position + new Vector3(0f, 2f, 0f), enemies [selected_Beast_Number].transform.rotation);
					photonView.RPC("particlesFX", sendToOther, 10, enemies [selected_Beast_Number].transform.position + new Vector3(0f, 2f, 0f), enemies [selected_Beast_Number].transform.rotation);

					potions_number2 --;
					
					activate_camera_attacks(2, 0, -69);

					enemiesAnimNodes[selected_Beast_Number].animation.wrapMode = WrapMode.Once;
					enemiesAnimNodes[selected_Beast_Number].animation["Potion"].speed = 2f;
					enemiesAnimNodes [selected_Beast_Number].animation.Play ("Potion");
					enemiesAnimNodes [selected_Beast_Number].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.CompleteOthers);
					photonView.RPC("load_animation_attack_Team2", sendToOther, selected_Beast_Number,"Potion");
				} else {
					photonView.RPC("load_health_Team2", sendToMaster, selected_Beast_Number, enemystats[selected_Beast_Number][(int)Stats.HEALTH]);
					particlesFX(10, enemies [selected_Beast_Number].transform.position + new Vector3(0f, 2f, 0f), enemies [selected_Beast_Number].transform.rotation);
					photonView.RPC("particlesFX", sendToMaster, 10, enemies [selected_Beast_Number].transform.position + new Vector3(0f, 2f, 0f), enemies [selected_Beast_Number].transform.rotation);

					potions_number2 --;
				
					activate_camera_attacks(2, 0, -69);

					enemiesAnimNodes[selected_Beast_Number].animation.wrapMode = WrapMode.Once;
					enemiesAnimNodes [selected_Beast_Number].animation["Potion"].speed = 2f;
					enemiesAnimNodes [selected_Beast_Number].animation.Play ("Potion");
					enemiesAnimNodes [selected_Beast_Number].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.CompleteOthers);
					photonView.RPC("load_animation_attack_Team2", sendToMaster, selected_Beast_Number, "Potion");
				}
			}
		}
	}

	/// <summary>
	/// Handles an object entering a board box. It finds which beast of the given team stands on
	/// that box and selects it only if that beast still has a turn this round.
	/// </summary>
	private void whenWB_in_Box(Collider obj, bool isTeam1){
		bool someone=false;
		int touched;
		if (isTeam1) {
			touched = someTeam1 (obj, ref someone);
			if (someone && turnbeast [touched]) {
				selectCharacter (touched);
			} 
		} else {
			touched = someTeam2 (obj, ref someone);
			if (someone && turnbeast_Team2 [touched]) {
				selectEnemie (touched);
			} 
		}
	}
	
	/// <summary>
	/// Converts the collider's world position into a grid cell and returns the index of the first
	/// team 1 beast on that cell. The column comes from Round(x/10) and the row from
	/// (int)Round(z)/10, so x = 34, z = 57 gives column Round(3.4) = 3 and row 57/10 = 5. The flag
	/// is only ever set to true here, so callers must start it as false.
	/// </summary>
	public int someTeam1(Collider obj, ref bool someone){
		int b=0;
			for (; b < numWB; b++) {
				if ( Mathf.Round(obj.transform.position.x/10) == teamColumn [b]) {
					if((int)Mathf.Round(obj.transform.position.z)/10 == teamRow [b]) {
						someone = true;
						break;
					}
				}
			}

		// After a miss b equals numWB, so the flag decides the result, and the current target
		// index is returned instead of b.
		if (someone)
			return b;
		else
			return target;
	}
	/// <summary>
	/// Occupancy test for team 1 by grid coordinates: true as soon as any beast has exactly this
	/// column and row.
	/// </summary>
	public bool someTeam1(int column, int row){
		for (int b = 0; b < numWB; b++) {
			if(column == teamColumn [b]) {
				if(row == teamRow [b]) {
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Team 2 counterpart of the collider lookup. Here both coordinates are rounded first and then
	/// integer-divided by 10, so x = 34 maps to column 3. The contract is the same: the flag only
	/// goes to true, and a miss returns target.
	/// </summary>
	private int someTeam2(Collider obj, ref bool someone){
		int a=0;
		for(; a < numEn; a++){
			if( (int)Mathf.Round(obj.transform.position.x)/10 == enemyColumn [a]){
				if((int)Mathf.Round(obj.transform.position.z)/10 == enemyRow [a]){
					someone = true;
					break;
				}
			}
		}

		if (someone)
			return a;
		else
			return target;
	}
	/// <summary>
	/// Occupancy test for team 2 by grid coordinates.
	/// </summary>
	public bool someTeam2(int column, int row){
		for (int a = 0; a < numEn; a++) {
			if(column == enemyColumn [a]) {
				if(row == enemyRow [a]) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True when no beast of the chosen team stands on the collider's cell, using the
	/// round-then-divide mapping. wind_push combines it with the other team's lookup to find an
	/// empty box.
	/// </summary>
	private bool noWB(Collider obj, bool isTeam1){
		bool no = true;
		if (isTeam1) {
			for(int b = 0 ; b < numWB ; b++){
				if( (int)Mathf.Round(obj.transform.position.x)/10 == teamColumn [b]){
					if((int)Mathf.Round(obj.transform.position.z)/10 == teamRow [b]){
						no = false;
						break;
					}
				}
			}
		} else {
			for(int b = 0 ; b < numEn ; b++){
				if( (int)Mathf.Round(obj.transform.position.x)/10 == enemyColumn [b]){
					if((int)Mathf.Round(obj.transform.position.z)/10 == enemyRow [b]){
						no = false;
						break;
					}
				}
			}
		}
		
		return no;
	}
	/// <summary>
	/// Occupancy test across both teams: true when any beast of either team is on column i, row j.
	/// </summary>
	public bool somebody(int i, int j){
		
		for(int a = 0 ; a < numWB ; a++){
			if(i == teamColumn [a] && j == teamRow [a]){
				return true;
			}
		}
		
		for(int b = 0 ; b < numEn ; b++){
			if(i == enemyColumn [b] && j == enemyRow [b]){
				return true;
			}
		}
		
		return false;
	}

	//Simplify element
	private int simplify_element(int el){
		// Ceiling of el divided by 3, which groups element codes in threes. Codes 1, 2 and 3 give
		// 1, codes 13 to 15 give 5, code 21 gives 7, and 0 gives 0.
		int num = el / 3;
		if (el % 3 != 0) {
			num ++;
		}
		
		return num;
	}
	/// <summary>
	/// Any nonzero number, negative ones included, gives true.
	/// </summary>
	private bool toBool(int num){
		if (num == 0){
			return false;
		} else {
			return true;
		}
	}
	
	//Alive
	private bool isAlive(bool isTeam1, int num){
		// A beast counts as alive only while it has a board position, with both coordinates 0 or
		// above, and health above zero. correct_Positions uses -2 as the off-board value, and this
		// check rejects it too. Callers rely on this test before they index boxes_element with the
		// beast's coordinates.
		if (isTeam1 && teamColumn[num] >= 0 && teamRow[num] >= 0 && stats[num][(int)Stats.HEALTH] > 0) {
			return true;
		} else if (!isTeam1 && enemyColumn[num] >= 0 && enemyRow[num] >= 0 && enemystats[num][(int)Stats.HEALTH] > 0) {
			return true;
		}
		return false;
	}
	
	//Wait a second to do something
	private IEnumerator wait (float waitTime){
		// Suspends only the coroutine that yields it, so code after a plain StartCoroutine call
		// does not wait.
		yield return new WaitForSeconds (waitTime);
	}
	/// <summary>
	/// After the delay, plays the terrain-change effect and then changes box (i, j) to element code
	/// el, each first locally and then on the peer. The effect index is simplify_element(el) - 1,
	/// so el = 14 gives index 4 and codes 1 to 3 give index 0.
	/// </summary>
	private IEnumerator waitAndFX(float waitTime, Vector3 pos, Quaternion rot, int i, int j, int el){
		yield return new WaitForSeconds (waitTime);

		PhotonView photonView = PhotonView.Get(this);
		particlesFX_changeTerrain(simplify_element(el)-1, pos, rot);
		if(PhotonNetwork.isMasterClient){
			photonView.RPC("particlesFX_changeTerrain", sendToOther, simplify_element(el) - 1, pos, rot);
		} else {
			photonView.RPC("particlesFX_changeTerrain", sendToMaster, simplify_element(el) - 1, pos, rot);
		}

		change_Terrain (i, j, el);
		if(PhotonNetwork.isMasterClient){
			photonView.RPC("change_Terrain", sendToOther, i, j, el);
		} else {
			photonView.RPC("change_Terrain", sendToMaster, i, j, el);
		}
	}

	//Change Team Turn
	public void change_turn(){
		// Only the side that owns the turn acts: team 1 when yourturn and player are both set,
		// team 2 when both are clear. The check reads the per-beast turn arrays, so callers must
		// clear the acting beast's flag before calling.
		if (yourturn && player) {
			PhotonView photonView = PhotonView.Get(this);
			bool noMoreTurns = true;
			for(int i = 0; i < numWB ; i++){
				if(turnbeast[i]){
					noMoreTurns = false;
					break;
				}
			}
			
			// On handover, the labels are hidden on both peers and the turn flags flip. In offline
			// play the local player and camera also switch to the other team.
			if (noMoreTurns){
				disableDamageLabels();

				if(PhotonNetwork.isMasterClient){
					photonView.RPC("disableDamageLabels", sendToOther);
				} else {
					photonView.RPC("disableDamageLabels", sendToMaster);
				}

				yourturn=false;
				selected = false;

				if(offline){
					player = false;
					cameraTwoPosition();
				}

				if(terrain_attack){
					terrain_attack = false;
				}

				// Refills the other team's turn flags before the terrain rules run.
				activate_turnbeast_Team2();

				// Wind pushes the team whose turn just ended, while poison hurts the team about to
				// play. Box codes 1, 3 and 21 are the poisonous ones.
				wind_boxes(true);
				poison_boxes_pain(1 , false);	//Water
				poison_boxes_pain(3 , false);	//Earth
				poison_boxes_pain(21, false);	//Wood

				yourTurnPicture.SetActive(false);
				
				// Snaps the finished team's beasts back onto their box centres before the turn
				// message goes to the peer.
				correct_Positions(true);		//team1

				if(PhotonNetwork.isMasterClient){
					photonView.RPC("send_turn_Client", sendToOther);
				} else {
					photonView.RPC("send_turn_Client", sendToMaster);
				}
			} else{
				// Some beast still has a turn, so only the current selection is dropped.
				selected=false;
			}
			
			noReach();
		}  else if (!yourturn && !player){
			// Team 2 branch, with the same steps and the teams swapped; the handover message is
			// send_turn_Server.
			PhotonView photonView = PhotonView.Get(this);
			bool noMoreTurns = true;
			for(int i = 0; i < numEn ; i++){
				if(turnbeast_Team2[i]){
					noMoreTurns = false;
					break;
				}
			}
			
			if (noMoreTurns){
				disableDamageLabels();

				if(PhotonNetwork.isMasterClient){
					photonView.RPC("disableDamageLabels", sendToOther);
				} else {
					photonView.RPC("disableDamageLabels", sendToMaster);
				}

				yourturn = true;
				selected = false;

				if(offline){
					player = true;
					cameraOnePosition();
				}

				if(terrain_attack){
					terrain_attack = false;
				}
				
				
				activate_turnbeast();

				//teams boxes rules
				wind_boxes(false);					//Wind
				poison_boxes_pain(1 , true);		//Water
				poison_boxes_pain(3 , true);		//Earth
				poison_boxes_pain(21, true);		//Wood
				

				//change turn pictures
				yourTurnPicture.SetActive(false);
				

				
				correct_Positions(false);			//team2

				if(PhotonNetwork.isMasterClient){
					photonView.RPC("send_turn_Server", sendToOther);
				} else {
					photonView.RPC("send_turn_Server", sendToMaster);
				}

			} else {
				selected=false;
			}

			noReach ();
		}
		// These last three calls run on every call, whichever side owns the turn.
		fogOfWarVisibility();
			
		actionButtons(0, false);	//Disable buttons of attack, rest, etc.

		lookEnemy ();
	}

	//Correct Positions - last place in the box
	private void correct_Positions(bool isTeam1){
		// Puts each on-board beast at its box position raised 10 units. The chained assignment
		// gives its path node target the same point, so movement does not pull it elsewhere. A
		// column or row of -2 marks a beast that is off the board, and that beast is skipped.
		if (isTeam1) {
			for(int i = 0 ; i < numWB ; i++){
				if(teamColumn[i] != -2 && teamRow[i] != -2){
					weebeasts[i].transform.position = weebeasts[i].GetComponent<AStarCharacter>().toNodePosition = boxes[teamColumn[i]][teamRow[i]].transform.position + new Vector3(0f,10f,0f);
				}
			}
		} else {
			for( int i = 0 ; i < numEn ; i++){
				if(!isTeam1){
					if(enemyColumn[i] != -2 && enemyRow[i] != -2){
						enemies[i].transform.position=enemies[i].GetComponent<AStarCharacter>().toNodePosition = boxes[enemyColumn[i]][enemyRow[i]].transform.position + new Vector3(0f,10f,0f);
					}
				}
			}
		}
	}

	//poison boxes
	private void poison_boxes_pain(int a/*element*/, bool isTeam1){
		// Takes 0.5 health from each living beast standing on a box whose code equals a exactly,
		// unless its own element is spared. b is simplify_element(a): codes 1 and 3 both give b =
		// 1, which spares elements 1, 3 and 4, while code 21 gives b = 7 and spares only element
		// 7. Health is not clamped and can fall to zero or below, after which isAlive treats the
		// beast as dead. Each hit sends the new health to the peer.
		int b=simplify_element(a);
		if (isTeam1) {
			for (int i = 0; i < numWB; i++) {
				if (isAlive (isTeam1, i) && boxes_element[teamColumn [i]][teamRow [i]] == a) {		//the beast is enwanted
					switch (a) {
					case 1:		//water poison
						if (stats [i] [(int)Stats.ELEMENT_TYPE] != b && stats [i] [(int)Stats.ELEMENT_TYPE] != 3 && stats [i] [(int)Stats.ELEMENT_TYPE] != 4) {
							stats [i] [(int)Stats.HEALTH] -= 0.5f;
							PhotonView photonView = PhotonView.Get (this);
							if(PhotonNetwork.isMasterClient){
								photonView.RPC("load_health_Team1", sendToOther, i, stats[i][(int)Stats.HEALTH]);
							}else{
								photonView.RPC("load_health_Team1", sendToMaster, i, stats[i][(int)Stats.HEALTH]);
							}
						}
						break;
					case 3:		//earth poison
						if (stats [i] [(int)Stats.ELEMENT_TYPE] != b && stats [i] [(int)Stats.ELEMENT_TYPE] != 3 && stats [i] [(int)Stats.ELEMENT_TYPE] != 4) {
							stats [i] [(int)Stats.HEALTH] -= 0.5f;
							PhotonView photonView = PhotonView.Get (this);
							if(PhotonNetwork.isMasterClient){
								photonView.RPC("load_health_Team1", sendToOther, i, stats[i][(int)Stats.HEALTH]);
							}else{
								photonView.RPC("load_health_Team1", sendToMaster, i, stats[i][(int)Stats.HEALTH]);
							}
						}
						break;
					case 21:	//mixed
						if (stats [i] [(int)Stats.ELEMENT_TYPE] != b) {
							stats [i] [(int)Stats.HEALTH] -= 0.5f;
							PhotonView photonView = PhotonView.Get (this);
							if(PhotonNetwork.isMasterClient){
								photonView.RPC("load_health_Team1", sendToOther, i, stats[i][(int)Stats.HEALTH]);
							}else{
								photonView.RPC("load_health_Team1", sendToMaster, i, stats[i][(int)Stats.HEALTH]);
							}
						}
						break;
					}
				}
			}
		} else {
			for (int i = 0; i < numEn; i++) {
				if (isAlive (isTeam1, i) && boxes_element[enemyColumn [i]][enemyRow [i]] == a) {
					switch (a) {
					case 1:		//water poison
						if (enemystats [i] [(int)Stats.ELEMENT_TYPE] != b && enemystats [i] [(int)Stats.ELEMENT_TYPE] != 3 && enemystats [i] [(int)Stats.ELEMENT_TYPE] != 4) {
							enemystats [i] [(int)Stats.HEALTH] -= 0.5f;
							PhotonView photonView = PhotonView.Get (this);
							if(PhotonNetwork.isMasterClient){
								photonView.RPC("load_health_Team2", sendToOther, i, enemystats[i][(int)Stats.HEALTH]);
							}else{
								photonView.RPC("load_health_Team2", sendToMaster, i, enemystats[i][(int)Stats.HEALTH]);
							}
						}
						break;
					case 3:		//earth poison
						if (enemystats [i] [(int)Stats.ELEMENT_TYPE] != b && enemystats [i] [(int)Stats.ELEMENT_TYPE] != 3 && enemystats [i] [(int)Stats.ELEMENT_TYPE] != 4) {
							enemystats [i] [(int)Stats.HEALTH] -= 0.5f;
							PhotonView photonView = PhotonView.Get (this);
							if(PhotonNetwork.isMasterClient){
								photonView.RPC("load_health_Team2", sendToOther, i, enemystats[i][(int)Stats.HEALTH]);
							}else{
								photonView.RPC("load_health_Team2", sendToMaster, i, enemystats[i][(int)Stats.HEALTH]);
							}
						}
						break;
					case 21:	//mixed
						if (enemystats [i] [(int)Stats.ELEMENT_TYPE] != b) {
							enemystats [i] [(int)Stats.HEALTH] -= 0.5f;
							PhotonView photonView = PhotonView.Get (this);
							if(PhotonNetwork.isMasterClient){
								photonView.RPC("load_health_Team2", sendToOther, i, enemystats[i][(int)Stats.HEALTH]);
							}else{
								photonView.RPC("load_health_Team2", sendToMaster, i, enemystats[i][(int)Stats.HEALTH]);
							}
						}
						break;
					}
				}
			}
		}
	}

	//wind boxes
	private void wind_boxes(bool isTeam1){
		//wind
		int a;
		// Only living beasts are checked, since their coordinates index boxes_element. A box whose
		// code groups to 5 under simplify_element pushes any beast whose element is not 5. Code 14
		// is excluded, so only codes 13 and 15 push.
		if (isTeam1) {
			for (int i = 0; i < numWB; i++) {
				if (isAlive (isTeam1, i)) {
					a = simplify_element (boxes_element [teamColumn [i]] [teamRow [i]]);
					if (a == 5 && stats [i] [(int)Stats.ELEMENT_TYPE] != 5 && boxes_element [teamColumn [i]] [teamRow [i]] != 14) {
						wind_push (i, isTeam1);
					}
				}
			}
		} else {
			for (int i = 0; i < numEn; i++) {
				if (isAlive (isTeam1, i)) {
					a = simplify_element (boxes_element [enemyColumn [i]] [enemyRow [i]]);
					if (a == 5 && enemystats [i] [(int)Stats.ELEMENT_TYPE] != 5 && boxes_element [enemyColumn [i]] [enemyRow [i]] != 14) {
						wind_push (i, isTeam1);
					}
				}
			}
		}
	}
	/// <summary>
	/// Moves beast i one box in a random direction: 0 is row + 1, 1 is row - 1, 2 is column + 1 and
	/// 3 is column - 1. The integer Random.Range(0, 4) returns 0 to 3 and never 8, so the loop
	/// draws once. The bounds checks keep the move within indices 0 to 9, so a beast on an edge
	/// pushed outward stays put. If the target box is taken or blocked nothing moves, and no other
	/// direction is tried.
	/// </summary>
	private void wind_push(int i, bool isTeam1){
		int direction=8;
		while(direction==8){
			direction = Mathf.RoundToInt (Random.Range(0,4));
		}
		PhotonView photonView = PhotonView.Get(this);
		if (isTeam1) {
			switch (direction) {
			case 0:			//backward
				if (teamRow [i] < 9) {
					// noWB covers the pushed beast's own team and the other team's lookup sets
					// free2, so both must come back empty. A move is applied locally with windTo
					// and then sent as column, row, beast index and team.
					bool free1 = noWB (boxes [teamColumn [i]] [teamRow [i] + 1].collider, isTeam1);	//no team's beast
					bool free2=false;
					someTeam2(boxes [teamColumn [i]] [teamRow [i] + 1].collider, ref free2);
					if (free1 && !free2 && !blockedbox (boxes_element [teamColumn [i]] [teamRow [i] + 1])) {
						weebeasts [i].GetComponent<AStarCharacter> ().windTo (boxes [teamColumn [i]] [teamRow [i] + 1], isTeam1);
						if(PhotonNetwork.isMasterClient){
							photonView.RPC("windTo", sendToOther, teamColumn [i], teamRow [i] + 1, i, isTeam1);
						}else{
							photonView.RPC("windTo", sendToMaster, teamColumn [i], teamRow [i] + 1, i, isTeam1);
						}
					}
				}
				break;
			case 1:			//forwards
				if (teamRow [i] > 0) {
					bool free1 = noWB (boxes [teamColumn [i]] [teamRow [i] - 1].collider, isTeam1);	//no team's beast
					bool free2 =false;
					someTeam2(boxes [teamColumn [i]] [teamRow [i] - 1].collider, ref free2);
					if (free1 && !free2 && !blockedbox (boxes_element [teamColumn [i]] [teamRow [i] - 1])) {
						weebeasts [i].GetComponent<AStarCharacter> ().windTo (boxes [teamColumn [i]] [teamRow [i] - 1], isTeam1);
						if(PhotonNetwork.isMasterClient){
							photonView.RPC("windTo", sendToOther, teamColumn [i], teamRow [i] - 1, i, isTeam1);
						}else{
							photonView.RPC("windTo", sendToMaster, teamColumn [i], teamRow [i] - 1, i, isTeam1);
						}
					}
				}
				break;
			case 2:			//right
				if (teamColumn [i] < 9) {
					bool free1 = noWB (boxes [teamColumn [i] + 1] [teamRow [i]].collider, isTeam1);	//no team's beast
					bool free2 =false;
					someTeam2(boxes [teamColumn [i] + 1] [teamRow [i]].collider, ref free2);
					if (free1 && !free2 && !blockedbox (boxes_element [teamColumn [i] + 1] [teamRow [i]])) {
						weebeasts [i].GetComponent<AStarCharacter> ().windTo (boxes [teamColumn [i] + 1] [teamRow [i]], isTeam1);
						if(PhotonNetwork.isMasterClient){
							photonView.RPC("windTo", sendToOther, teamColumn [i] + 1, teamRow [i], i, isTeam1);
						}else{
							photonView.RPC("windTo", sendToMaster, teamColumn [i] + 1, teamRow [i], i, isTeam1);
						}
					}
				}
				break;
			case 3:			//left
				if (teamColumn [i] > 0) {
					bool free1 = noWB (boxes [teamColumn [i] - 1] [teamRow [i]].collider, isTeam1);	//no team's beast
					bool free2 = false;
					someTeam2(boxes [teamColumn [i] - 1] [teamRow [i]].collider, ref free2);
					if (free1 && !free2 && !blockedbox (boxes_element [teamColumn [i] - 1] [teamRow [i]])) {
						weebeasts [i].GetComponent<AStarCharacter> ().windTo (boxes [teamColumn [i] - 1] [teamRow [i]], isTeam1);
						if(PhotonNetwork.isMasterClient){
							photonView.RPC("windTo", sendToOther, teamColumn [i] - 1, teamRow [i], i, isTeam1);
						}else{
							photonView.RPC("windTo", sendToMaster, teamColumn [i] - 1, teamRow [i], i, isTeam1);
						}
					}
				}
				break;
			default:
				break;
			}
		} else {
			switch (direction) {
			case 0:			//backwards
				if (enemyRow [i] < 9) {
					bool free1 = noWB (boxes [enemyColumn [i]] [enemyRow [i] + 1].collider, isTeam1);	//no enemy's beast
					bool free2 =false;
					someTeam1(boxes [enemyColumn [i]] [enemyRow [i] + 1].collider, ref free2);
					if (free1 && !free2 && !blockedbox (boxes_element [enemyColumn [i]] [enemyRow [i] + 1])) {
						enemies [i].GetComponent<AStarCharacter> ().windTo (boxes [enemyColumn [i]] [enemyRow [i] + 1], isTeam1);
						if(PhotonNetwork.isMasterClient){
							photonView.RPC("windTo", sendToOther, enemyColumn [i], enemyRow [i] + 1, i, isTeam1);
						}else{
							photonView.RPC("windTo", sendToMaster, enemyColumn [i], enemyRow [i] + 1, i, isTeam1);
						}
					}
				}
				break;
			case 1:			//forward
				if (enemyRow [i] > 0) {
					bool free1 = noWB (boxes [enemyColumn [i]] [enemyRow [i] - 1].collider, isTeam1);	//no enemy's beast
					bool free2 =false;
					someTeam1(boxes [enemyColumn [i]] [enemyRow [i] - 1].collider, ref free2);
					if (free1 && !free2 && !blockedbox (boxes_element [enemyColumn [i]] [enemyRow [i] - 1])) {
						enemies [i].GetComponent<AStarCharacter> ().windTo (boxes [enemyColumn [i]] [enemyRow [i] - 1], isTeam1);
						if(PhotonNetwork.isMasterClient){
							photonView.RPC("windTo", sendToOther, enemyColumn [i], enemyRow [i] - 1, i, isTeam1);
						}else{
							photonView.RPC("windTo", sendToMaster, enemyColumn [i], enemyRow [i] - 1, i, isTeam1);
						}
					}
				}
				break;
			case 2:			//right
				if (enemyColumn [i] < 9) {
					bool free1 = noWB (boxes [enemyColumn [i] + 1] [enemyRow [i]].collider, isTeam1);	//no enemy's beast
					bool free2 =false;
					someTeam1(boxes [enemyColumn [i] + 1] [enemyRow [i]].collider, ref free2);
					if (free1 && !free2 && !blockedbox (boxes_element [enemyColumn [i] + 1] [enemyRow [i]])) {
						enemies [i].GetComponent<AStarCharacter> ().windTo (boxes [enemyColumn [i] + 1] [enemyRow [i]], isTeam1);
						if(PhotonNetwork.isMasterClient){
							photonView.RPC("windTo", sendToOther, enemyColumn [i] + 1, enemyRow [i], i, isTeam1);
						}else{
							photonView.RPC("windTo", sendToMaster, enemyColumn [i] + 1, enemyRow [i], i, isTeam1);
						}
					}
				}
				break;
			case 3:			//left
				if (enemyColumn [i] > 0) {
					bool free1 = noWB (boxes [enemyColumn [i] - 1] [enemyRow [i]].collider, isTeam1);	//no enemy's beast
					bool free2 =false;
					someTeam1(boxes [enemyColumn [i] - 1] [enemyRow [i]].collider, ref free2);
					if (free1 && !free2 && !blockedbox (boxes_element [enemyColumn [i] - 1] [enemyRow [i]])) {
						enemies [i].GetComponent<AStarCharacter> ().windTo (boxes [enemyColumn [i] - 1] [enemyRow [i]], isTeam1);
						if(PhotonNetwork.isMasterClient){
							photonView.RPC("windTo", sendToOther, enemyColumn [i] - 1, enemyRow [i], i, isTeam1);
						}else{
							photonView.RPC("windTo", sendToMaster, enemyColumn [i] - 1, enemyRow [i], i, isTeam1);
						}
					}
				}
				break;
			default:
			break;
			}
		}
	}

	
	//-------------
	//DAMAGE!
	//Basic damage - Physical type
	private float physical_damage(float[][] striker, float[][] defender){
		// Physical damage from the selected beast in striker to the target beast in defender, so
		// both index fields must be set first. The base is stat 0, doubled or halved by a type
		// cycle where 1 beats 3, 3 beats 2 and 2 beats 1; equal or other types leave it unchanged.
		// Armor scales it by 1 - stat1 / (level * 10), which needs a positive level and reaches
		// zero or below once stat1 is at least level * 10. Example: base 20 with type 1 against
		// type 3 gives 40, stat1 15 at level 3 halves it to 20, and the random 0.6 to 1.0 factor
		// gives 12 to 20.
		float basic_physical = striker [selected_Beast_Number] [0];
		switch ((int)striker [selected_Beast_Number] [(int)Stats.PLAYER_TYPE]) {
		case 1:
			if (defender[target] [(int)Stats.PLAYER_TYPE] == 2) {
				basic_physical = basic_physical / 2;
			} else if (defender[target] [(int)Stats.PLAYER_TYPE] == 3) {
				basic_physical = basic_physical * 2;
			}			
			break;
		case 2: 
			if (defender[target] [(int)Stats.PLAYER_TYPE] == 1) {
				basic_physical = basic_physical * 2;
			} else if (defender[target] [(int)Stats.PLAYER_TYPE] == 3) {
				basic_physical = basic_physical / 2;
			} 
			break;
		case 3:
			if (defender[target] [(int)Stats.PLAYER_TYPE] == 1) {
				basic_physical = basic_physical / 2;
			} else if (defender[target] [(int)Stats.PLAYER_TYPE] == 2) {
				basic_physical = basic_physical * 2;
			}			
			break;
		}
		float armor_calculation= 1 -(defender[target] [1] / (defender[target] [(int)Stats.LEVEL] * 10));
		basic_physical = basic_physical * armor_calculation;
		basic_physical = basic_physical * Random.Range (0.6f, 1.0f);
		return basic_physical;
	}
	
	
	
	/// <summary>
	/// Elemental counterpart of physical_damage. The base is stat 2, scaled by 2 or 0.5 from the
	/// striker and defender element pair, and unlisted pairs leave it unchanged. Every element is
	/// halved against itself, and pairs are not mirrored: 1 against 2 doubles but 2 against 1
	/// halves. Armor uses stat 3 with the same level rule. Example: base 10 with element 3 against
	/// element 4 gives 20, stat3 6 at level 2 gives 1 - 6/20 = 0.7 and so 14, and the random factor
	/// gives 8.4 to 14.
	/// </summary>
	private float elemental_damage(float[][] striker, float[][] defender){
		float basic_elemental = striker [selected_Beast_Number] [2];
		switch ((int)striker [selected_Beast_Number] [(int)Stats.ELEMENT_TYPE]) {
		case 1:
			switch ((int)defender[target][(int)Stats.ELEMENT_TYPE]) {
			case 1:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 2:
				basic_elemental = basic_elemental * 2f;
				break;
			case 3:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 4:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 6:
				basic_elemental = basic_elemental * 2f;
				break;
			case 7:
				basic_elemental = basic_elemental * 2f;
				break;
			}			
			break;
		case 2: 
			switch ((int)defender[target][(int)Stats.ELEMENT_TYPE]) {
			case 1:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 2:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 3:
				basic_elemental = basic_elemental * 2f;
				break;
			case 5:
				basic_elemental = basic_elemental * 2f;
				break;
			case 6:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 7:
				basic_elemental = basic_elemental * 0.5f;
				break;
			} 
			break;
		case 3:
			switch ((int)defender[target][(int)Stats.ELEMENT_TYPE]) {
			case 1:
				basic_elemental = basic_elemental * 2f;
				break;
			case 2:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 3:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 4:
				basic_elemental = basic_elemental * 2f;
				break;
			case 5:
				basic_elemental = basic_elemental * 0.5f;
				break;
			}		
			break;
		case 4:
			switch ((int)defender[target][(int)Stats.ELEMENT_TYPE]) {
			case 1:
				basic_elemental = basic_elemental * 2f;
				break;
			case 3:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 4:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 5:
				basic_elemental = basic_elemental * 2f;
				break;
			case 6:
				basic_elemental = basic_elemental * 0.5f;
				break;
			}		
			break;
		case 5:
			switch ((int)defender[target][(int)Stats.ELEMENT_TYPE]) {
			case 2:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 3:
				basic_elemental = basic_elemental * 2f;
				break;
			case 4:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 5:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 6:
				basic_elemental = basic_elemental * 2f;
				break;
			}
			break;
		case 6:
			switch ((int)defender[target][(int)Stats.ELEMENT_TYPE]) {
			case 1:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 2:
				basic_elemental = basic_elemental * 2f;
				break;
			case 4:
				basic_elemental = basic_elemental * 2f;
				break;
			case 5:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 6:
				basic_elemental = basic_elemental * 0.5f;
				break;
			}		
			break;
		case 7:
			switch ((int)defender[target][(int)Stats.ELEMENT_TYPE]) {
			case 1:
				basic_elemental = basic_elemental * 0.5f;
				break;
			case 2:
				basic_elemental = basic_elemental * 2f;
				break;
			case 7:
				basic_elemental = basic_elemental * 0.5f;
				break;
			}		
			break;
		}
		float armor_calculation= 1 -(defender[target] [3] / (defender[target] [(int)Stats.LEVEL] * 10));	//current damage = damage * armor_calculation
		basic_elemental = basic_elemental * armor_calculation;
		basic_elemental = basic_elemental * Random.Range (0.6f, 1.0f);
		return basic_elemental;
	}
}
