/*
 * Spawns the opposing team on the board grid, sets up per-team turn state, decides which side
 * moves first, and hides or reveals units for fog of war in a two-client Photon match.
 * create_team2 reads enemystats and the enemy row and column arrays, fills the enemies list and
 * enemiesAnimNodes, then tells the peer to advance its state. initialize_Teams sums the team
 * speeds that who_starts compares, and who_starts sends its result to the peer's send_who_starts.
 * The player flag picks which list, weebeasts or enemies, counts as the local side.
 * fogOfWarVisibility always runs setFogOfWar before it reveals anything near the selected unit.
 */
using UnityEngine;
using System;

public partial class BattleManager : MonoBehaviour {
	
	#region TurnSetup
	/// <summary>
	/// Runs as an RPC. It walks the first numEn enemy slots, places each on its grid cell and fills
	/// enemies and enemiesAnimNodes by index. Each pass is expected to add exactly one entry to
	/// enemies, so that enemies[i] is the object just created.
	/// </summary>
	[RPC]
	void create_team2(){
		GUIConsole.text = "Create_team2";
		//Spawn the enemies in the correct positions
		for(int i = 0; i < numEn; i++){
			// World x and z are the grid column and row times 10, and y sits 10 above the box's
			// own height. For example, column 2 and row 3 give x 20 and z 30.
			float x_box = enemyColumn[i] * 10;
			Vector3 pos_box = boxes[enemyColumn[i]][enemyRow[i]].transform.position;
			Vector3 enemyPos = new Vector3(x_box,pos_box.y+10, enemyRow[i] * 10);

			// PLAYER_TYPE 1, 2 and 3 pick the colossus, ranger and vanguard prefab families.
			// Within each family, ELEMENT_TYPE 1 to 7 picks the element variant of that prefab.
			if(enemystats[i][(int)Stats.PLAYER_TYPE] == 1){
				switch((int)enemystats[i][(int)Stats.ELEMENT_TYPE]){
				case 1:
					enemies.Add((GameObject)Instantiate(FireColossus, enemyPos, Quaternion.identity));

					// Unity names an instantiated object after its prefab plus "(Clone)", so this
					// loop finds the child that carries the prefab's own name and keeps it as the
					// animation node. It must run before the rename below, because after that the
					// names no longer match.
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}

					// The name joins the unit kind, the team marker and the slot index, so that
					// each unit has its own name. The tag holds the unit kind alone.
					enemies[i].name="colossus_Team2_"+i;
					enemies[i].tag="colossus";
					break;
				case 2:
					enemies.Add((GameObject)Instantiate(GrassColossus, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}

					enemies[i].name="colossus_Team2_"+i;
					enemies[i].tag="colossus";
					break;
				case 3:
					enemies.Add((GameObject)Instantiate(WaterColossus, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="colossus_Team2_"+i;
					enemies[i].tag="colossus";
					break;
				case 4:
					enemies.Add((GameObject)Instantiate(EarthColossus, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="colossus_Team2_"+i;
					enemies[i].tag="colossus";
					break;
				case 5:
					enemies.Add((GameObject)Instantiate(WindColossus, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="colossus_Team2_"+i;
					enemies[i].tag="colossus";
					break;
				case 6:
					enemies.Add((GameObject)Instantiate(SnowColossus, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="colossus_Team2_"+i;
					enemies[i].tag="colossus";
					break;
				case 7:
					enemies.Add((GameObject)Instantiate(DarkColossus, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="colossus_Team2_"+i;
					enemies[i].tag="colossus";
					break;
				}
			}else if(enemystats[i][(int)Stats.PLAYER_TYPE] == 2){
				switch((int)enemystats[i][(int)Stats.ELEMENT_TYPE]){
				case 1:
					// Rangers follow the same pattern as colossi: clone the prefab, find the
					// animation child, then rename and tag.
					enemies.Add((GameObject)Instantiate(FireRanger, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="ranger_Team2_"+i;
					enemies[i].tag="ranger";
					break;
				case 2:
					enemies.Add((GameObject)Instantiate(GrassRanger, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="ranger_Team2_"+i;
					enemies[i].tag="ranger";
					break;
				case 3:
					enemies.Add((GameObject)Instantiate(WaterRanger, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="ranger_Team2_"+i;
					enemies[i].tag="ranger";
					break;
				case 4:
					enemies.Add((GameObject)Instantiate(EarthRanger, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="ranger_Team2_"+i;
					enemies[i].tag="ranger";
					break;
				case 5:
					enemies.Add((GameObject)Instantiate(WindRanger, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="ranger_Team2_"+i;
					enemies[i].tag="ranger";
					break;
				case 6:
					enemies.Add((GameObject)Instantiate(SnowRanger, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="ranger_Team2_"+i;
					enemies[i].tag="ranger";
					break;
				case 7:
					enemies.Add((GameObject)Instantiate(DarkRanger, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="ranger_Team2_"+i;
					enemies[i].tag="ranger";
					break;
				}
			}else if(enemystats[i][(int)Stats.PLAYER_TYPE] == 3){
				switch((int)enemystats[i][(int)Stats.ELEMENT_TYPE]){
				case 1:
					// Vanguards follow the same pattern, with the vanguard name prefix and tag.
					enemies.Add((GameObject)Instantiate(FireVanguard, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="vanguard_Team2_"+i;
					enemies[i].tag="vanguard";
					break;
				case 2:
					enemies.Add((GameObject)Instantiate(GrassVanguard, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="vanguard_Team2_"+i;
					enemies[i].tag="vanguard";
					break;
				case 3:
					enemies.Add((GameObject)Instantiate(WaterVanguard, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="vanguard_Team2_"+i;
					enemies[i].tag="vanguard";
					break;
				case 4:
					enemies.Add((GameObject)Instantiate(EarthVanguard, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="vanguard_Team2_"+i;
					enemies[i].tag="vanguard";
					break;
				case 5:
					enemies.Add((GameObject)Instantiate(WindVanguard, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="vanguard_Team2_"+i;
					enemies[i].tag="vanguard";
					break;
				case 6:
					enemies.Add((GameObject)Instantiate(SnowVanguard, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="vanguard_Team2_"+i;
					enemies[i].tag="vanguard";
					break;
				case 7:
					enemies.Add((GameObject)Instantiate(DarkVanguard, enemyPos, Quaternion.identity));
					
					foreach(Transform child in enemies[i].transform){
						if(child.name+"(Clone)" == enemies[i].name){
							enemiesAnimNodes[i] = child.gameObject;
						}
					}
					
					enemies[i].name="vanguard_Team2_"+i;
					enemies[i].tag="vanguard";
					break;
				}
			}else if(enemystats[i][(int)Stats.PLAYER_TYPE] == (int)PlayerType.PERSON){
				// A PERSON unit is built from the rival's avatar data instead of from a prefab
				// family.
				instantiateAvatarRival(enemyPos, i);
			}

			// Grid coordinates are read back from where the object actually sits, rounded to the
			// nearest cell. For example, x 20.0 and z 30.0 give column 2 and row 3.
			enemyRow[i] = (int) Mathf.Round(enemies[i].transform.position.z/10);
			enemyColumn[i] = (int) Mathf.Round(enemies[i].transform.position.x/10);
		}

		// The master client sends change_currentstate to the others, and any other client sends it
		// to the master. Either way it reaches the peer once spawning is finished.
		if(PhotonNetwork.isMasterClient){
			PhotonView photonView = PhotonView.Get(this);
			photonView.RPC ("change_currentstate", PhotonTargets.Others);
		}else{
			PhotonView photonView = PhotonView.Get(this);
			photonView.RPC ("change_currentstate", PhotonTargets.MasterClient);
		}

	}

	/// <summary>
	/// Builds the local player's avatar with all parts and materials at index 0. It places the
	/// avatar in weebeasts when player is true and in enemies otherwise, and sets the name before
	/// styling the avatar.
	/// </summary>
	void instantiateAvatar(Vector3 pos, int i)
	{
		// A value of 0 picks the first variant of each part (child "-1") and the first material
		// index.
		int[] part = new int[6];
		part[0] = 0;
		part[1] = 0;
		part[2] = 0;
		part[3] = 0;
		part[4] = 0;
		part[5] = 0;

		int[] materials = new int[6];
		materials[0] = 0;
		materials[1] = 0;
		materials[2] = 0;
		materials[3] = 0;
		materials[4] = 0;
		materials[5] = 0;


		if(player){
			// The stored "femaleormale" value picks the body. 0 uses the male prefab and its
			// AvatarMale child, and any other value uses the female one.
			if(PlayerPrefs.GetInt ("femaleormale") == 0){
			weebeasts.Add((GameObject) Instantiate (prefAvatarMale, pos, Quaternion.identity));
			weebeastsAnimNodes[i] = weebeasts[i].transform.FindChild("AvatarMale").gameObject;
			weebeasts[i].name="avatar";
			weebeasts[i].tag="avatar";
				
			// initializateAvatar finds the avatar by its root name, so the rename just above must
			// come first.
			initializateAvatar (part, materials, weebeasts[i].name, 0);
			}else{
			weebeasts.Add((GameObject) Instantiate (prefAvatarFemale, pos, Quaternion.identity));
			weebeastsAnimNodes[i] = weebeasts[i].transform.FindChild("AvatarFemale").gameObject;
			weebeasts[i].name="avatar";
			weebeasts[i].tag="avatar";

			initializateAvatar (part, materials, weebeasts[i].name, 1);
			}
		}else{
			if(PlayerPrefs.GetInt ("femaleormale") == 0){
			// On the other side the same avatar goes into enemies under the name "avatar_Team2",
			// with the same gender choice.
			enemies.Add((GameObject) Instantiate (prefAvatarMale, pos, Quaternion.identity));
			enemiesAnimNodes[i] = enemies[i].transform.FindChild("AvatarMale").gameObject;
			enemies[i].name="avatar_Team2";
			enemies[i].tag="avatar";

			initializateAvatar (part, materials, enemies[i].name, 0);
			}else{
			enemies.Add((GameObject) Instantiate (prefAvatarFemale, pos, Quaternion.identity));
			enemiesAnimNodes[i] = enemies[i].transform.FindChild("AvatarFemale").gameObject;
			enemies[i].name="avatar_Team2";
			enemies[i].tag="avatar";
			
			initializateAvatar (part, materials, enemies[i].name, 1);
			}
		}

	}

	/// <summary>
	/// Builds the opponent's avatar from rivalAvatar and rivalAvatarMaterials. It uses the list
	/// opposite to instantiateAvatar, so when player is false it goes into weebeasts.
	/// </summary>
	void instantiateAvatarRival(Vector3 pos, int i)
	{
		if(!player){
			// rivalAvatar[6] is read as the gender flag, where 0 means male. Slots 0 to 5 of the
			// same array are passed on as the part choices.
			if(rivalAvatar[6] == 0){
				weebeasts.Add((GameObject) Instantiate (prefAvatarMale, pos, Quaternion.identity));
				weebeastsAnimNodes[i] = weebeasts[i].transform.FindChild("AvatarMale").gameObject;
				weebeasts[i].name="avatar";
				weebeasts[i].tag="avatar";
				
				initializateAvatar (rivalAvatar, rivalAvatarMaterials, weebeasts[i].name, 0);
			}else{
				weebeasts.Add((GameObject) Instantiate (prefAvatarFemale, pos, Quaternion.identity));
				weebeastsAnimNodes[i] = weebeasts[i].transform.FindChild("AvatarFemale").gameObject;
				weebeasts[i].name="avatar";
				weebeasts[i].tag="avatar";
				
				initializateAvatar (rivalAvatar, rivalAvatarMaterials, weebeasts[i].name, 1);
			}
		}else{
			// When player is true the rival avatar goes into enemies as "avatar_Team2", and the
			// same gender flag picks the prefab.
			if(rivalAvatar[6] == 0){
				enemies.Add((GameObject) Instantiate (prefAvatarMale, pos, Quaternion.identity));
				enemiesAnimNodes[i] = enemies[i].transform.FindChild("AvatarMale").gameObject;
				enemies[i].name="avatar_Team2";
				enemies[i].tag="avatar";
				
				initializateAvatar (rivalAvatar, rivalAvatarMaterials, enemies[i].name, 0);
			}else{
				enemies.Add((GameObject) Instantiate (prefAvatarFemale, pos, Quaternion.identity));
				enemiesAnimNodes[i] = enemies[i].transform.FindChild("AvatarFemale").gameObject;
				enemies[i].name="avatar_Team2";
				enemies[i].tag="avatar";
				
				initializateAvatar (rivalAvatar, rivalAvatarMaterials, enemies[i].name, 1);
			}
		}
	}
	
	void initializateAvatar(int[] part, int[] materials, string avatar, int gender){
		// As LoadSavedAvatar: each part shows its chosen variant only, with its material (hair, top,
		// pants and shoes part*9+material, face and eyes the material alone).
		Transform body = GameObject.Find("/" + avatar).transform.FindChild(gender == 0 ? "AvatarMale" : "AvatarFemale");
		string[] parts = { "hair-", "top-", "pants-", "shoes-", "face-" };
		TexturesMaterials tM = new TexturesMaterials();
		for(int i = 0; i < parts.Length; i++){
			for(int v = 0; v < 2; v++){
				// Only children "-1" and "-2" are toggled, so a part value of 0 or 1 leaves
				// exactly one variant active.
				body.FindChild(parts[i] + (v + 1)).gameObject.SetActive(v == part[i]);
			}
			// For example, a top (i = 1) with part 1 and material 3 asks for material index 1*9+3
			// = 12 on "top-2". A face (i = 4) with material 3 asks for index 3.
			body.FindChild(parts[i] + (part[i] + 1)).renderer.material = tM.returningMaterial(gender, i, i < 4 ? part[i] * 9 + materials[i] : materials[i]);
		}
		// The eyes have no variants, so they only get material slot 5.
		body.FindChild("eyes").renderer.material = tM.returningMaterial(gender, 5, materials[5]);
	}
	#endregion
	
	#region Turn2 and Team2 initiations
	/// <summary>
	/// Covers up to 10 slots per team. For each live slot it copies the unit type, adds column 4 of
	/// the stats to the team's speed total, clears the damage taken, and snapshots the first 9
	/// stats into initial_stats or initial_enemystats.
	/// </summary>
	public void initialize_Teams(){
		for(int i = 0; i < 10; i++){
			if(i < numWB){
				team[i] = (int) stats[i][(int)Stats.PLAYER_TYPE];
				// team_speed and team2_speed are added to here but never reset, so they must start
				// at zero. Calling this twice would double the totals that who_starts compares.
				team_speed += stats[i][4];

				damage_received[i] = 0;
				// The snapshot is a new array with copied values. Later changes to stats do not
				// touch it.
				initial_stats[i] = new float[9];
				for(int j = 0; j < 9; j++){
					initial_stats[i][j] = stats[i][j];
				}
			}
			
			if(i < numEn){
				team2[i] = (int) enemystats[i][(int)Stats.PLAYER_TYPE];
				team2_speed += enemystats[i][4];

				damage_received_team2[i] = 0;
				initial_enemystats[i] = new float[9];
				for(int j = 0; j < 9; j++){
					initial_enemystats[i][j] = enemystats[i][j];
				}
			}
		}
	}



	/// <summary>
	/// Gives every living unit of the first team a turn. Dead units are left as they were rather
	/// than set to false.
	/// </summary>
	void activate_turnbeast(){
		for(int i = 0; i < numWB; i++){
			if(isAlive(true,i)){
				turnbeast[i] = true;
			}
			// Both damage arrays are cleared here, but only over the first numWB slots.
			damage_received[i] = 0;
			damage_received_team2[i] = 0;
		}
	}
	
	/// <summary>
	/// Mirrors activate_turnbeast for the second team. It clears both damage arrays over the first
	/// numEn slots.
	/// </summary>
	void activate_turnbeast_Team2(){
		for(int i = 0; i < numEn; i++){
			if(isAlive(false, i)){
				turnbeast_Team2[i] = true;
			}
			damage_received[i] = 0;
			damage_received_team2[i] = 0;
		}
	}

	//Check which team goes first
	void who_starts(){
		// The faster total speed moves first. For example, 30 against 25 gives this client the
		// turn, and only an exact tie falls through to the coin toss.
		if(team_speed > team2_speed){
			yourturn = true;
			activate_turnbeast();
		}else if(team2_speed > team_speed){
			yourturn = false;
			activate_turnbeast_Team2();
		}else{
			int coin = 2;
			while(coin == 2){
				// The integer overload of Random.Range excludes the upper bound, so coin is 0 or 1
				// and the loop exits on its first pass. On a speed tie, 0 gives this client the
				// first turn.
				coin = Mathf.RoundToInt(UnityEngine.Random.Range(0,2));
			}
			if(coin == 0){
				yourturn = true;
				activate_turnbeast();
			}else{
				yourturn = false;
				activate_turnbeast_Team2();
			}
		}

		// The result is sent as an integer from this client's view: 1 when it took the first turn,
		// 0 otherwise. The turn picture is shown only when the result is 1.
		int who_started;
		if(yourturn){
			who_started = 1;
			yourTurnPicture.SetActive(true);
		}else{
			who_started = 0;
			yourTurnPicture.SetActive(false);
		}

        // The result goes to the peer through the same master and non-master split used in
        // create_team2, here with the sendToOther and sendToMaster targets.
        if(PhotonNetwork.isMasterClient){
			PhotonView photonView = PhotonView.Get(this);
			photonView.RPC ("send_who_starts", sendToOther, who_started);
		} else {
			PhotonView photonView = PhotonView.Get(this);
			photonView.RPC ("send_who_starts", sendToMaster, who_started);
		}
	}

	/// <summary>
	/// Handles the peer's who_starts result, converted to a flag by toBool. When the flag is true
	/// it activates the first team and hides the turn picture. When it is false it activates the
	/// second team and shows the picture, the reverse of how who_starts sets the picture.
	/// </summary>
	[RPC]
	void send_who_starts(int turn){

		yourturn = toBool (turn);
		if(yourturn){
			activate_turnbeast();
			yourTurnPicture.SetActive(false);
		}else{
			activate_turnbeast_Team2();
			yourTurnPicture.SetActive(true);
		}
	}
	#endregion

	#region fogOfWar class
	/// <summary>
	/// Reveals opposing units near the selected unit of the local side. It does nothing more when
	/// selected_Beast_Number is negative or past that side's count.
	/// </summary>
	public void fogOfWarVisibility(){
		// The fog is reset first, so a reveal below overrides whatever setFogOfWar just hid.
		setFogOfWar();
		if(player && selected_Beast_Number >= 0 && selected_Beast_Number < numWB){
			// Element 7, the element that spawns the Dark prefabs, sees a 5x5 square, up to 2
			// cells in both row and column. For example, a unit at row 4, column 4 reveals an
			// enemy at row 6, column 3, and the 3x3 rule below would not.
			if(stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE] == 7){//show beasts within 2 tiles
				for(int i = 0; i < numEn; i++){
					if(teamRow[selected_Beast_Number] >= enemyRow[i] - 2 &&
					   teamRow[selected_Beast_Number] <= enemyRow[i] + 2 &&
					   teamColumn[selected_Beast_Number] >= enemyColumn[i] - 2 &&
					   teamColumn[selected_Beast_Number] <= enemyColumn[i] + 2){ //setting beasts around movement range
						if(enemies[i].activeSelf == false){
							print ("Setting this beast active"+enemies[i]);
							enemies[i].SetActive(true);
						}
					}
				}			
			}else{//All other beasts -- show 3x3
				for(int i = 0; i < numEn; i++){
					// Other elements see a 3x3 square, where both row and column differ by at most
					// 1.
					if(teamRow[selected_Beast_Number] == enemyRow[i] || teamRow[selected_Beast_Number] == enemyRow[i] + 1 || teamRow[selected_Beast_Number] == enemyRow[i] - 1){
						if(teamColumn[selected_Beast_Number] == enemyColumn[i] || teamColumn[selected_Beast_Number] == enemyColumn[i] + 1 || teamColumn[selected_Beast_Number] == enemyColumn[i] - 1){
							
							if(enemies[i].activeSelf == false){
								print ("Setting this beast active"+enemies[i]);
								enemies[i].SetActive(true);
							}
						}
					}
				}
			}
		}else if(!player && selected_Beast_Number >= 0 && selected_Beast_Number < numEn){
			// The same two ranges apply with the sides swapped: the selected unit comes from the
			// enemy arrays and the units revealed come from weebeasts.
			if(enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE] == 7){//show beasts within 2 tiles
				for(int i = 0; i < numWB; i++){
					if(enemyRow[selected_Beast_Number] >= teamRow[i] - 2 &&
					   enemyRow[selected_Beast_Number] <= teamRow[i] + 2 &&
					   enemyColumn[selected_Beast_Number] >= teamColumn[i] - 2 &&
					   enemyColumn[selected_Beast_Number] <= teamColumn[i] + 2){ //setting beasts around movement range
						if(weebeasts[i].activeSelf == false){
							print ("Setting this beast active"+weebeasts[i]);
							weebeasts[i].SetActive(true);
						}
					}
				}			
			}else{//All other beasts -- show 3x3
				for(int i = 0; i < numWB; i++){
					if(enemyRow[selected_Beast_Number] == teamRow[i] || enemyRow[selected_Beast_Number] == teamRow[i] + 1 || enemyRow[selected_Beast_Number] == teamRow[i] - 1){
						if(enemyColumn[selected_Beast_Number] == teamColumn[i] || enemyColumn[selected_Beast_Number] == teamColumn[i] + 1 || enemyColumn[selected_Beast_Number] == teamColumn[i] - 1){
							
							if(weebeasts[i].activeSelf == false){
								print ("Setting this beast active"+weebeasts[i]);
								weebeasts[i].SetActive(true);
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Hides each opposing unit that stands on a box whose simplified element is 7, and shows any
	/// other opposing unit. All of the local side's own units are always shown.
	/// </summary>
	void setFogOfWar(){
		//vision for your weebeasts against your enemies, everything in enemies will only be visible if it's not in fogBox
		//vision for your enemies against your weebeasts, everything in weebeasts will only be visible if it's not in fogBox
		if(player){
			for(int i = 0; i < numEn; i++){
				// A negative row or column is skipped, so that unit keeps its current visibility.
				if(enemyColumn[i] >= 0 && enemyRow[i] >= 0){
					if(simplify_element(boxes_element[enemyColumn[i]][enemyRow[i]]) == 7 && enemies[i].activeSelf){
						enemies[i].SetActive(false);
					}else if(simplify_element(boxes_element[enemyColumn[i]][enemyRow[i]]) != 7 && enemies[i].activeSelf == false){
						enemies[i].SetActive(true);
					}
				}
			}
			// Own units are never fogged. Any that were hidden are switched back on, skipping null
			// entries.
			for(int i = 0; i < numWB; i++){
				if(weebeasts[i] != null && weebeasts[i].activeSelf == false){
					weebeasts[i].SetActive(true);
				}
			}
		}else{
			// With player false, the roles swap: weebeasts are the fogged side and enemies are
			// always shown. Null entries in weebeasts are skipped.
			for(int i = 0; i < numWB; i++){
				if(teamColumn[i] >= 0 && teamRow[i] >= 0){
					if(simplify_element(boxes_element[teamColumn[i]][teamRow[i]]) == 7 && weebeasts[i] != null){
						if(weebeasts[i].activeSelf){
							weebeasts[i].SetActive(false);
						}
					}else if(simplify_element(boxes_element[teamColumn[i]][teamRow[i]]) != 7 && weebeasts[i] != null && weebeasts[i].activeSelf == false){
						weebeasts[i].SetActive(true);
					}
				}
			}
			for(int i = 0; i < numEn; i++){
				if(enemies[i] != null && enemies[i].activeSelf == false){
					enemies[i].SetActive(true);
				}
			}
		}
	}
	#endregion
}
