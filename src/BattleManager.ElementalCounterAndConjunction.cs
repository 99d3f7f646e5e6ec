/*
 * Resolves counterattacks and the two-beast conjunction attack for both teams in a networked grid
 * battle, and removes beasts whose health falls to zero. conjunction_attack plays the attacker's
 * and friend's animations and particle effects locally, mirrors each over a Photon RPC, then calls
 * conjunction_counter. conjunction_counter compares column 4 of both beasts' stats to decide
 * whether the conjunction damage lands before the counter, after it, or with no counter at all.
 * elemental_counter_on_reach checks whether the defender can reach the attacker and calls
 * elemental_counter_damage or physical_counter_damage, which hits the attacker and syncs its
 * health. Destroy_Weebeast and Destroy_Enemy fade a beast out and then shift every parallel
 * per-beast array down one slot. All of these share selected_Beast_Number (the attacker) and
 * target (the defender), and the isTeam1 flag picks which team's arrays play each role.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Handles all Animations on the BattleSystem
/// Also handles the bulk of the code for selecting a target for an attack
/// All Synchronisation between players is also done in this class
/// </summary>
public partial class BattleManager : MonoBehaviour 
	{
        /// <summary>
        /// Lets the defender (target) strike back at the attacker (selected_Beast_Number) when the
        /// attacker stands inside the defender's reach. With isTeam1 true the defender's type comes
        /// from team2 and its position from enemyColumn/enemyRow, while the attacker's position
        /// comes from teamColumn/teamRow; otherwise the two sets of arrays swap roles. A type code
        /// not listed in the switch gives no counter.
        /// </summary>
        void elemental_counter_on_reach(bool isTeam1)
            {
            if (isTeam1) //The relationship is Team1 vs Team 2
                {
                // The defender's type code selects the reach shape, so the shape comes from the
                // beast being hit and not from the one attacking.
                switch (team2[target])
                    {
                    case 1: //If this is a Melee attacker then all surronding tiles and its own are hit for Elemental damage.
                        // Because && binds tighter than ||, this test passes when both are in the
                        // same row and at most one column apart, or in the same column and at most
                        // one row apart. That is a plus shape of one tile that includes the
                        // defender's own tile. Example: defender at column 3, row 2 and attacker
                        // at column 4, row 2 gives a counter; attacker at column 4, row 3 is
                        // diagonal and gives none.
                        if (((enemyColumn[target] == teamColumn[selected_Beast_Number]) || (enemyColumn[target] == teamColumn[selected_Beast_Number] + 1) || (enemyColumn[target] == teamColumn[selected_Beast_Number] - 1)) && (enemyRow[target] == teamRow[selected_Beast_Number]) ||    //+/-1 column Example Fire cow Melee weapon range
                            ((enemyRow[target] == teamRow[selected_Beast_Number]) || (enemyRow[target] == teamRow[selected_Beast_Number] + 1) || (enemyRow[target] == teamRow[selected_Beast_Number] - 1)) && (enemyColumn[target] == teamColumn[selected_Beast_Number])) //+/-1 Row 
                            elemental_counter_damage(isTeam1);
                        break;
                    case 2:
                        // With && binding first, this passes when the column difference is at most
                        // 2, giving the columns of a 5x5 box centred on the defender; the next
                        // test does the same for rows.
                        if ((teamColumn[selected_Beast_Number] == enemyColumn[target]) || (teamColumn[selected_Beast_Number] <= enemyColumn[target] + 2) && (teamColumn[selected_Beast_Number] >= enemyColumn[target] - 2))
                            {
                            if ((teamRow[selected_Beast_Number] == enemyRow[target]) || (teamRow[selected_Beast_Number] <= enemyRow[target] + 2) && (teamRow[selected_Beast_Number] >= enemyRow[target] - 2))
                                {
                                // This passes when the column difference or the row difference is
                                // at least 2, which cuts the inner 3x3 out of the 5x5 box. Only
                                // the outer ring counters. Example: defender at (3,3) and attacker
                                // at (5,4) counters; attacker at (4,4) does not.
                                if ((teamColumn[selected_Beast_Number] != enemyColumn[target]) && (teamColumn[selected_Beast_Number] != enemyColumn[target] + 1) && (teamColumn[selected_Beast_Number] != enemyColumn[target] - 1) || (teamRow[selected_Beast_Number] != enemyRow[target]) && (teamRow[selected_Beast_Number] != enemyRow[target] + 1) && (teamRow[selected_Beast_Number] != enemyRow[target] - 1))
                                    elemental_counter_damage(isTeam1);
                                }
                            }
                        break;
                    // The first test is the one-tile plus. The else-if only runs when that fails,
                    // so in practice it catches a straight line exactly two tiles away in the same
                    // row or the same column. Both branches deal the same elemental counter.
                    case 3: //Checks if hit by Ranged or by melee have to done since 1 counting matrix is being used and bazooker is the only ranged atm.
                        if (((enemyColumn[target] == teamColumn[selected_Beast_Number]) || (enemyColumn[target] == teamColumn[selected_Beast_Number] + 1) || (enemyColumn[target] == teamColumn[selected_Beast_Number] - 1)) && (enemyRow[target] == teamRow[selected_Beast_Number]) || //Melee attakc
                            ((enemyRow[target] == teamRow[selected_Beast_Number]) || (enemyRow[target] == teamRow[selected_Beast_Number] + 1) || (enemyRow[target] == teamRow[selected_Beast_Number] - 1)) && (enemyColumn[target] == teamColumn[selected_Beast_Number]))
                            elemental_counter_damage(isTeam1);
                        else if (((enemyColumn[target] == teamColumn[selected_Beast_Number]) || (enemyColumn[target] == teamColumn[selected_Beast_Number] + 2) || (enemyColumn[target] == teamColumn[selected_Beast_Number] - 2)) && //Ranged Attack
                            (enemyRow[target] == teamRow[selected_Beast_Number]) || ((enemyRow[target] == teamRow[selected_Beast_Number]) || (enemyRow[target] == teamRow[selected_Beast_Number] + 2) || (enemyRow[target] == teamRow[selected_Beast_Number] - 2)) && (enemyColumn[target] == teamColumn[selected_Beast_Number]))
                            elemental_counter_damage(isTeam1);
                        break;
                    // Uses the same one-tile plus as case 1, but the counter goes through
                    // physical_counter_damage instead of the elemental path.
                    case 4://Melee Attacks Shrimp
                        if (((enemyColumn[target] == teamColumn[selected_Beast_Number]) || (enemyColumn[target] == teamColumn[selected_Beast_Number] + 1) || (enemyColumn[target] == teamColumn[selected_Beast_Number] - 1)) && (enemyRow[target] == teamRow[selected_Beast_Number]) || //Melee attakc
                            ((enemyRow[target] == teamRow[selected_Beast_Number]) || (enemyRow[target] == teamRow[selected_Beast_Number] + 1) || (enemyRow[target] == teamRow[selected_Beast_Number] - 1)) && (enemyColumn[target] == teamColumn[selected_Beast_Number]))
                            physical_counter_damage(isTeam1);
                        break;
                    }
                }
            else
                {
                // Mirror of the branch above for a counter by a team 1 defender: the attacker now
                // indexes enemyColumn/enemyRow and the defender indexes teamColumn/teamRow.
                switch (team[target])
                    {
                    case 1: //Melee Attacks Supercow / MooCow
                        // Same one-tile plus test as case 1 above, with the attacker and defender
                        // indices swapped.
                        if (((enemyColumn[selected_Beast_Number] == teamColumn[target]) || (enemyColumn[selected_Beast_Number] == teamColumn[target] + 1) || (enemyColumn[selected_Beast_Number] == teamColumn[target] - 1)) && (enemyRow[selected_Beast_Number] == teamRow[target]) ||    //+/-1 column Example Fire cow Melee weapon range
                            ((enemyRow[selected_Beast_Number] == teamRow[target]) || (enemyRow[selected_Beast_Number] == teamRow[target] + 1) || (enemyRow[selected_Beast_Number] == teamRow[target] - 1)) && (enemyColumn[selected_Beast_Number] == teamColumn[target])) //+/-1 Row 
                            elemental_counter_damage(isTeam1);
                        break;
                    case 2:
                        // Same 5x5-minus-3x3 ring as case 2 above, measured from the team 1
                        // defender.
                        if ((enemyColumn[selected_Beast_Number] == teamColumn[target]) || (enemyColumn[selected_Beast_Number] <= teamColumn[target] + 2) && (enemyColumn[selected_Beast_Number] >= teamColumn[target] - 2))
                            {
                            if ((enemyRow[selected_Beast_Number] == teamRow[target]) || (enemyRow[selected_Beast_Number] <= teamRow[target] + 2) && (enemyRow[selected_Beast_Number] >= teamRow[target] - 2))
                                {
                                // Passes only when the column difference or the row difference is
                                // at least 2, so the ring's inner 3x3 gives no counter.
                                if ((enemyColumn[selected_Beast_Number] != teamColumn[target]) && (enemyColumn[selected_Beast_Number] != teamColumn[target] + 1) && (enemyColumn[selected_Beast_Number] != teamColumn[target] - 1) || (enemyRow[selected_Beast_Number] != teamRow[target]) && (enemyRow[selected_Beast_Number] != teamRow[target] + 1) && (enemyRow[selected_Beast_Number] != teamRow[target] - 1))
                                    elemental_counter_damage(isTeam1);
                                }
                            }
                        break;
                    case 3: //Checks if hit by Ranged or by melee have to done since 1 counting matrix is being used and bazooker is the only ranged atm.
                        // One tile in a plus shape first; failing that, exactly two tiles away in
                        // a straight line, both dealing elemental counter damage.
                        if (((enemyColumn[selected_Beast_Number] == teamColumn[target]) || (enemyColumn[selected_Beast_Number] == teamColumn[target] + 1) || (enemyColumn[selected_Beast_Number] == teamColumn[target] - 1)) && (enemyRow[selected_Beast_Number] == teamRow[target]) || //Melee attakc
                            ((enemyRow[selected_Beast_Number] == teamRow[target]) || (enemyRow[selected_Beast_Number] == teamRow[target] + 1) || (enemyRow[selected_Beast_Number] == teamRow[target] - 1)) && (enemyColumn[selected_Beast_Number] == teamColumn[target]))
                            elemental_counter_damage(isTeam1);
                        else if (((enemyColumn[selected_Beast_Number] == teamColumn[target]) || (enemyColumn[selected_Beast_Number] == teamColumn[target] + 2) || (enemyColumn[selected_Beast_Number] == teamColumn[target] - 2)) && //Ranged Attack
                            (enemyRow[selected_Beast_Number] == teamRow[target]) || ((enemyRow[selected_Beast_Number] == teamRow[target]) || (enemyRow[selected_Beast_Number] == teamRow[target] + 2) || (enemyRow[selected_Beast_Number] == teamRow[target] - 2)) && (enemyColumn[selected_Beast_Number] == teamColumn[target]))
                            elemental_counter_damage(isTeam1);
                        break;
                    case 4://Melee Attacks Shrimp
                        // One-tile plus reach dealing physical counter damage.
                        if (((enemyColumn[selected_Beast_Number] == teamColumn[target]) || (enemyColumn[selected_Beast_Number] == teamColumn[target] + 1) || (enemyColumn[selected_Beast_Number] == teamColumn[target] - 1)) && (enemyRow[selected_Beast_Number] == teamRow[target]) || //Melee attakc
                            ((enemyRow[selected_Beast_Number] == teamRow[target]) || (enemyRow[selected_Beast_Number] == teamRow[target] + 1) || (enemyRow[selected_Beast_Number] == teamRow[target] - 1)) && (enemyColumn[selected_Beast_Number] == teamColumn[target]))
                            physical_counter_damage(isTeam1);
                        break;
                    }
                }
            }
		//Destroy with fading out of object
        IEnumerator Destroy_Weebeast(int the_selected_beast_number)
            {
				// Coroutine started when a team 1 beast reaches zero health. The caller has
				// already moved the beast's grid coordinates to -2, so reach checks stop matching
				// it during the two-second wait.
				print("In the destory weebsas" + the_selected_beast_number);
				// Doubling the Faint clip's speed lets it finish within the two-second wait below.
				weebeastsAnimNodes[the_selected_beast_number].animation["Faint"].speed = 2;
                weebeastsAnimNodes[the_selected_beast_number].animation.Play("Faint");
				print(weebeasts[the_selected_beast_number].name);
				// During this wait the per-beast arrays still hold the dying beast at its old
				// index, so other code running meanwhile still sees the old numWB and old slot
				// order.
				yield return new WaitForSeconds(2.0f);
				print("This is it");
				// numWB is lowered first, so the loop below stops at the new count and index numWB
				// names the freed last slot.
				numWB--;
                weebeasts[the_selected_beast_number].SetActive(false);
                // Removing from the list moves the later GameObjects down one index, matching the
                // array shift below so that index n still means the same beast in every
                // collection.
                weebeasts.Remove(weebeasts[the_selected_beast_number]);
                // Each slot from the removed index up to the new count minus one takes the next
                // slot's values. Example: numWB 4, remove index 1 gives numWB 3 and copies 2 into
                // 1 and 3 into 2, then slot 3 is cleared.
                int cnt = the_selected_beast_number;
                while (cnt < numWB)
                    {
                    team[cnt] = team[cnt + 1];
                    teamColumn[cnt] = teamColumn[cnt + 1];
                    teamRow[cnt] = teamRow[cnt + 1];
					stats[cnt] = stats[cnt + 1];
					initial_stats[cnt] = initial_stats[cnt + 1];
					weebeastsAnimNodes[cnt] = weebeastsAnimNodes[cnt + 1];
					turnbeast[cnt] = turnbeast[cnt+1];
                    cnt++;
					}
				// Clears the vacated last slot so it no longer reads as a beast with a turn or a
				// grid position.
				turnbeast[numWB] = false;
				teamColumn[numWB] = teamRow[numWB] = 0;
				// The shift copied array references, so stats[numWB - 1] and stats[numWB] now
				// share one inner array. A new array is needed here, because zeroing the old one
				// in place would wipe the beast that just moved down.
				stats[numWB] = new float[stats[numWB].Length];
				stats[numWB][0]= 0; stats[numWB][1]= 0; stats[numWB][2]= 0; stats[numWB][3]= 0; stats[numWB][4]= 0;
				stats[numWB][(int)Stats.HEALTH]= 0; stats[numWB][(int)Stats.PLAYER_TYPE]= 0; stats[numWB][(int)Stats.ELEMENT_TYPE]= 0; stats[numWB][(int)Stats.LEVEL]= 0;
			}
		
        //destroy with fading out of the object
        IEnumerator Destroy_Enemy(int the_selected_beast_number)
			{
                // Team 2 counterpart of Destroy_Weebeast: it plays the Faint clip at double speed,
                // waits two seconds, hides and removes the GameObject, then shifts the enemy
                // arrays down over the removed index.
                enemiesAnimNodes[the_selected_beast_number].animation["Faint"].speed = 2;
                enemiesAnimNodes[the_selected_beast_number].animation.Play("Faint");
                print("Destrpu ENEme" + the_selected_beast_number);
                yield return new WaitForSeconds(2.0f);
                // The beast is hidden and removed from enemies before numEn drops. Both happen
                // after the wait, so the list and the count change together.
                enemies[the_selected_beast_number].SetActive(false);
                enemies.Remove(enemies[the_selected_beast_number]);
                numEn--;
                int cnt = the_selected_beast_number;
                // Same down-shift as for team 1: after numEn drops, every slot from the removed
                // index to numEn - 1 takes its successor's data, which keeps all enemy arrays
                // aligned.
                while (cnt < numEn)
                    {
                    team2[cnt] = team2[cnt + 1];
                    enemyColumn[cnt] = enemyColumn[cnt + 1];
                    enemyRow[cnt] = enemyRow[cnt + 1];
                    enemystats[cnt] = enemystats[cnt + 1];
                    initial_enemystats[cnt] = initial_enemystats[cnt + 1];
                    enemiesAnimNodes[cnt] = enemiesAnimNodes[cnt + 1];
                    turnbeast_Team2[cnt] = turnbeast_Team2[cnt + 1];
                    cnt++;
					}
                // Clears the vacated last enemy slot.
                turnbeast_Team2[numEn] = false;
                enemyColumn[numEn] = enemyRow[numEn] = 0;
                // The inner stats array is reallocated rather than zeroed, because after the shift
                // it is shared with slot numEn - 1.
                enemystats[numEn] = new float[enemystats[numEn].Length];
                enemystats[numEn][0] = 0; enemystats[numEn][1] = 0; enemystats[numEn][2] = 0; enemystats[numEn][3] = 0; enemystats[numEn][4] = 0;
                enemystats[numEn][(int)Stats.HEALTH] = 0; enemystats[numEn][(int)Stats.PLAYER_TYPE] = 0; enemystats[numEn][(int)Stats.ELEMENT_TYPE] = 0; enemystats[numEn][(int)Stats.LEVEL] = 0;
			}
		
		//Elemental attack damage
        void elemental_counter_damage(bool isTeam1)
			{
				// The counterattacker is the defender target and the victim is the attacker
				// selected_Beast_Number. val starts from column 2 of the counterattacker's stats,
				// Att is its element and Def is the victim's element.
				float val;
				//2 different cases as when doing multiplayer the selected beast and target are becoming mixed up
                int Att;
                int Def;
				// With isTeam1 the counterattacker is a team 2 beast and the victim is in team 1's
				// stats; otherwise the two tables swap.
				if (isTeam1)
				{
					val = enemystats[target][2];
                    Att = (int)enemystats[target][(int)Stats.ELEMENT_TYPE];
                    Def = (int)stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
				}
				else
				{
					val = stats[target][2];
                    Att = (int)stats[target][(int)Stats.ELEMENT_TYPE];
                    Def = (int)enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
				}
                #region Switches
				// Scales val by 0.5 or 2.0 depending on the pair of elements. Any pair not listed,
				// including an element code outside 1 to 7, leaves val unchanged. Example: Att 1
				// against Def 2 doubles val; Att 3 against Def 6 leaves it as is.
				switch (Att) ////Checks for elemental strenghs and weaknesses
				{
				case 1: //Cows
					switch (Def)
					{
					case 1:val *= 0.5f;break;
					case 2:val *= 2.0f;break;
					case 3:val *= 0.5f;break;
					case 4:val *= 0.5f;break;
					case 5:break; //they are Neutral done for further edits if we want just to disable it.
					case 6:val *= 2.0f;break;
					case 7:val *= 2.0f;break;
					}
					break;
				case 2: //Ferrets
					switch (Def)
					{
					case 1:val *= 0.5f;break;
					case 2:val *= 0.5f;break;
					case 3:val *= 2.0f;break;
					case 4:break; //they are Neutral done for further edits if we want just to disable it.
					case 5:val *= 2.0f;break;
					case 6:val *= 0.5f;break;
					case 7:val *= 0.5f;break;
					}
					break;
				case 3: //Ellies
					switch (Def)
					{
					case 1:val *= 2.0f;break;
					case 2:val *= 0.5f;break;
					case 3:val *= 0.5f;break;
					case 4:val *= 2.0f;break;
					case 5:val *= 0.5f;break;
					}
					break;
				case 4: //Shrimp
					switch (Def)
					{
					case 1:val *= 2.0f;break;
					case 3:val *= 0.5f;break;
					case 4:val *= 0.5f;break;
					case 5:val *= 2.0f;break;
					case 6:val *= 0.5f;break;
					}
					break;
				case 5: //Merman Skelm
					switch (Def)
					{
					case 2:val *= 0.5f;break;
					case 3:val *= 2.0f;break;
					case 4:val *= 0.5f;break;
					case 5:val *= 0.5f;break;
					case 6:val *= 2.0f;break;
					}
					break;
				case 6: //cheese
					switch (Def)
					{
					case 1:val *= 0.5f;break;
					case 2:val *= 2.0f;break;
					case 4:val *= 2.0f;break;
					case 5:val *= 0.5f;break;
					case 6:val *= 0.5f;break;
					}
					break;
				case 7://Magma
					switch (Def)
					{
					case 1:val *= 0.5f;break;
					case 2:val *= 2.0f;break;
					case 7:val *= 0.5f;break;
					}
					break;
				}
				#endregion
                if (isTeam1)
                    {
                    // The factor is 1 minus the victim's column 3 divided by ten times its LEVEL.
                    // Example: a column 3 value of 20 at level 5 gives 1 - 20/50 = 0.6. A column 3
                    // value at or above LEVEL times 10 makes the factor zero or negative.
                    float defense_factor = 1 - (stats[selected_Beast_Number][3] / (stats[selected_Beast_Number][(int)Stats.LEVEL] * 10)); //reduces the damage further if low health Example 50% health is larger reduction than 75% in victim
                    val *= defense_factor;//Reduces damage if health is low in victim
                    // Random.Range with floats includes both ends, so the roll keeps 60% to 100%
                    // of the damage. Example: base 10, doubled by element to 20, times a factor of
                    // 0.6, with a roll of 0.8 gives 9.6.
                    val *= Random.Range(0.6f, 1.0f);
                    // The amount is stored per beast in damage_received, and damage is called with
                    // its negation, before health is reduced.
                    damage_received[selected_Beast_Number] = val;
                    damage(val * -1, selected_Beast_Number, true);
                    stats[selected_Beast_Number][(int)Stats.HEALTH] -= val;
                    // The new health is sent to the peer with the chosen RPC target: the master
                    // client sends to sendToOther and the other client to sendToMaster. This keeps
                    // both sides' health values equal.
                    PhotonView photonV1 = PhotonView.Get(this);
                    if (PhotonNetwork.isMasterClient)
                        photonV1.RPC("load_health_Team1", sendToOther, selected_Beast_Number, stats[selected_Beast_Number][(int)Stats.HEALTH]);
                    else
                        photonV1.RPC("load_health_Team1", sendToMaster, selected_Beast_Number, stats[selected_Beast_Number][(int)Stats.HEALTH]);
                    // At zero or below, the fade coroutine starts, but the arrays are only shifted
                    // two seconds later. Setting the grid position to -2 right away keeps reach
                    // checks from matching this beast meanwhile.
                    if (stats[selected_Beast_Number][(int)Stats.HEALTH] <= 0)
                        {
                        StartCoroutine(Destroy_Weebeast(selected_Beast_Number));
                        print("It is this one that is called 9");
                        // The victim's menu button stops taking clicks, and its sprite is renamed
                        // through checkNameButton using the beast's PLAYER_TYPE.
                        menuWB[selected_Beast_Number].collider.enabled = false;
                        Check_ids check_val = new Check_ids();
                        menuWB[selected_Beast_Number].transform.FindChild("UISprite").GetComponent<UISprite>().spriteName = check_val.checkNameButton((int) stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE],69);
                        teamColumn[selected_Beast_Number] = teamRow[selected_Beast_Number] = -2;
                        // Losing a beast whose PLAYER_TYPE is PERSON ends the battle by loading
                        // the GameOver scene.
                        if (stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == (int)PlayerType.PERSON)
                            {
                            Application.LoadLevel("GameOver");
                            }
                        }
                    }
                else
                    {
                    // Team 2 victim: the same defense factor, random roll, health sync and death
                    // handling as above, applied to enemystats and damage_received_team2.
                    float defense_factor = 1 - (enemystats[selected_Beast_Number][3] / (enemystats[selected_Beast_Number][(int)Stats.LEVEL] * 10)); //reduces the damage further if low health Example 50% health is larger reduction than 75% in victim
                    val *= defense_factor;//Reduces damage if health is low in victim
                    val *= Random.Range(0.6f, 1.0f);
                    damage_received_team2[selected_Beast_Number] = val;
                    damage(val * -1,selected_Beast_Number, false);
                    enemystats[selected_Beast_Number][(int)Stats.HEALTH] -= val;
                    PhotonView photonV1 = PhotonView.Get(this);
                    if (PhotonNetwork.isMasterClient)
                        photonV1.RPC("load_health_Team2", sendToOther, selected_Beast_Number, enemystats[selected_Beast_Number][(int)Stats.HEALTH]);
                    else
                       photonV1.RPC("load_health_Team2", sendToMaster, selected_Beast_Number, enemystats[selected_Beast_Number][(int)Stats.HEALTH]);
                    // A dead team 2 victim is faded out by Destroy_Enemy. Its grid position moves
                    // to -2, and a PERSON type loads GameOver.
                    if (enemystats[selected_Beast_Number][(int)Stats.HEALTH] <= 0)
                        {
                        print(enemies[selected_Beast_Number].name);
                        StartCoroutine(Destroy_Enemy(selected_Beast_Number));
                        print("It is this one that is called 10");
                        menuWB[selected_Beast_Number].collider.enabled = false;
                        Check_ids check_val = new Check_ids();
                        menuWB[selected_Beast_Number].transform.FindChild("UISprite").GetComponent<UISprite>().spriteName = check_val.checkNameButton((int)enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE], 69);
                        enemyColumn[selected_Beast_Number] = enemyRow[selected_Beast_Number] = -2;
                        if (enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == (int)PlayerType.PERSON)
                            {
                            Application.LoadLevel("GameOver");
                            }
                        }
                    }
			}

		//Conjunction Attack. 
        public void conjunction_attack(int friend, bool isTeam1)
            {
			// Team 1 attacks: selected_Beast_Number plays Elemental and friend plays Conjunction,
			// each set to loop and at double speed, with Idle queued behind.
			if(isTeam1)
				{
				weebeastsAnimNodes[selected_Beast_Number].animation.wrapMode = WrapMode.Loop;
                weebeastsAnimNodes[selected_Beast_Number].animation["Elemental"].speed = 2.0f;
                weebeastsAnimNodes[selected_Beast_Number].animation.Play("Elemental");
                weebeastsAnimNodes[selected_Beast_Number].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.PlayNow);
				PhotonView photonV1= PhotonView.Get(this);
				// The two branches differ only in the RPC target: the master client uses
				// sendToOther and the other client sendToMaster. Each local animation or
				// particlesFX call is paired with an RPC carrying the same arguments, so the peer
				// replays the same effects.
				if(PhotonNetwork.isMasterClient )
					{
					photonV1.RPC("load_animation_attack_Team1", sendToOther, selected_Beast_Number,"Elemental");
					weebeastsAnimNodes[friend].animation.wrapMode = WrapMode.Loop;
					weebeastsAnimNodes[friend].animation["Conjunction"].speed = 2.0f;
					weebeastsAnimNodes[friend].animation.Play("Conjunction");
					weebeastsAnimNodes[friend].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.PlayNow);
					photonV1.RPC("load_animation_attack_Team1", sendToOther, friend, "Conjunction");
					// Particle effects spawn 2 units above the attacker, the friend and the
					// target, using each one's own rotation.
					particlesFX(7, weebeasts[selected_Beast_Number].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[selected_Beast_Number].transform.rotation);
					photonV1.RPC ("particlesFX", sendToOther, 7, weebeasts[selected_Beast_Number].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[selected_Beast_Number].transform.rotation);
					particlesFX(7, weebeasts[friend].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[friend].transform.rotation);
					photonV1.RPC ("particlesFX", sendToOther, 7, weebeasts[friend].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[friend].transform.rotation);
					particlesFX(8, enemies[target].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[target].transform.rotation);
					photonV1.RPC ("particlesFX", sendToOther, 8, enemies[target].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[target].transform.rotation);
					}
				else
					{
					photonV1.RPC("load_animation_attack_Team1", sendToMaster, selected_Beast_Number,"Elemental");
					weebeastsAnimNodes[friend].animation.wrapMode = WrapMode.Loop;
					weebeastsAnimNodes[friend].animation["Conjunction"].speed = 2.0f;
					weebeastsAnimNodes[friend].animation.Play("Conjunction");
					weebeastsAnimNodes[friend].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.PlayNow);
					photonV1.RPC("load_animation_attack_Team1", sendToMaster, friend,"Conjunction");
					particlesFX(7, weebeasts[selected_Beast_Number].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[selected_Beast_Number].transform.rotation);
					photonV1.RPC ("particlesFX", sendToMaster, 7, weebeasts[selected_Beast_Number].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[selected_Beast_Number].transform.rotation);
					particlesFX(7, weebeasts[friend].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[friend].transform.rotation);
					photonV1.RPC ("particlesFX", sendToMaster, 7, weebeasts[friend].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[friend].transform.rotation);
					particlesFX(8, enemies[target].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[target].transform.rotation);
					photonV1.RPC ("particlesFX", sendToMaster, 8, enemies[target].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[target].transform.rotation);
					}
				// Damage and any counter are resolved only after the visuals start, so a beast
				// killed here still plays its attack animation first.
				conjunction_counter(friend, isTeam1);
				//Camera activate
				activate_camera_attacks(1,3, friend);
                // The target's Damage animation is skipped when target is the highest enemy index,
                // numEn - 1.
                if (target != numEn - 1) //make sure the oppenent is not being deleted
                    {
                    enemiesAnimNodes[target].animation.wrapMode = WrapMode.Loop;
                    enemiesAnimNodes[target].animation["Damage"].speed = 2.0f;
                    enemiesAnimNodes[target].animation.Play("Damage");
                    enemiesAnimNodes[target].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.PlayNow);
					if(PhotonNetwork.isMasterClient )
						photonV1.RPC("load_animation_attack_Team2", sendToOther, target,"Damage");
					else
						photonV1.RPC("load_animation_attack_Team2", sendToMaster, target,"Damage");
					}
				// Clears the attacker's turn flag before the death check and change_turn.
				turnbeast[selected_Beast_Number]=false;
				// The target's health is read after conjunction_counter has applied damage. At
				// zero or below, removal starts and the target's position moves to -2 so it drops
				// out of reach checks.
				if (enemystats[target][(int)Stats.HEALTH] <= 0) //makes sure its in bound check for condition if he already dead
                    {
                    print(enemies[target].name);
                    StartCoroutine(Destroy_Enemy(target));
                    print("It is this one that is called 11");
                    enemyColumn[target] = enemyRow[target] = -2;
                    if (enemystats[target][(int)Stats.PLAYER_TYPE] == (int)PlayerType.PERSON)
                        {
                        Application.LoadLevel("GameOver");
                        }
                    }
				}
			else
				{
				// Team 2 mirror: the animations, particles and RPCs use the enemies arrays for the
				// attacker and friend and weebeasts for the target, and the RPCs name Team2 for
				// the attackers' animations.
				enemiesAnimNodes[selected_Beast_Number].animation.wrapMode = WrapMode.Loop;
                enemiesAnimNodes[selected_Beast_Number].animation["Elemental"].speed = 2.0f;
                enemiesAnimNodes[selected_Beast_Number].animation.Play("Elemental");
                enemiesAnimNodes[selected_Beast_Number].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.PlayNow);
                PhotonView photonV1 = PhotonView.Get(this);
				if(PhotonNetwork.isMasterClient )
					{
					photonV1.RPC("load_animation_attack_Team2", sendToOther, selected_Beast_Number,"Elemental");
					enemiesAnimNodes[friend].animation.wrapMode = WrapMode.Loop;
					enemiesAnimNodes[friend].animation["Conjunction"].speed = 2.0f;
					enemiesAnimNodes[friend].animation.Play("Conjunction");
					enemiesAnimNodes[friend].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.PlayNow);
					photonV1.RPC("load_animation_attack_Team2", sendToOther, friend, "Conjunction");
					particlesFX(7, enemies[selected_Beast_Number].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[selected_Beast_Number].transform.rotation);
					photonV1.RPC ("particlesFX", sendToOther, 7, enemies[selected_Beast_Number].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[selected_Beast_Number].transform.rotation);
					particlesFX(7, enemies[friend].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[friend].transform.rotation);
					photonV1.RPC ("particlesFX", sendToOther, 7, enemies[friend].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[friend].transform.rotation);
					particlesFX(8, weebeasts[target].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[target].transform.rotation);
					photonV1.RPC ("particlesFX", sendToOther, 8, weebeasts[target].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[target].transform.rotation);
					}
				else
					{
					photonV1.RPC("load_animation_attack_Team2", sendToMaster, selected_Beast_Number,"Elemental");
					enemiesAnimNodes[friend].animation.wrapMode = WrapMode.Loop;
					enemiesAnimNodes[friend].animation["Conjunction"].speed = 2.0f;
					enemiesAnimNodes[friend].animation.Play("Conjunction");
					enemiesAnimNodes[friend].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.PlayNow);
					photonV1.RPC("load_animation_attack_Team2", sendToMaster, friend, "Conjunction");
					particlesFX(7, enemies[selected_Beast_Number].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[selected_Beast_Number].transform.rotation);
					photonV1.RPC ("particlesFX", sendToMaster, 7, enemies[selected_Beast_Number].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[selected_Beast_Number].transform.rotation);
					particlesFX(7, enemies[friend].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[friend].transform.rotation);
					photonV1.RPC ("particlesFX", sendToMaster, 7, enemies[friend].transform.position + new Vector3(0.0f,2.0f,0.0f),enemies[friend].transform.rotation);
					particlesFX(8, weebeasts[target].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[target].transform.rotation);
					photonV1.RPC ("particlesFX", sendToMaster, 8, weebeasts[target].transform.position + new Vector3(0.0f,2.0f,0.0f),weebeasts[target].transform.rotation);
					}
				// Resolves damage and counter for the team 2 attack before the hit animation and
				// death check.
				conjunction_counter(friend, isTeam1);
				activate_camera_attacks(2,3, friend);
				// As for team 2 above, the Damage animation is skipped when target is the last
				// team 1 index, numWB - 1.
				if (target != numWB - 1) //make sure the oppenent is not being deleted
                    {
                    weebeastsAnimNodes[target].animation.wrapMode = WrapMode.Loop;
                    weebeastsAnimNodes[target].animation["Damage"].speed = 2.0f;
                    weebeastsAnimNodes[target].animation.Play("Damage");
                    weebeastsAnimNodes[target].animation.CrossFadeQueued("Idle", 0.3f, QueueMode.PlayNow);
					if(PhotonNetwork.isMasterClient )
						photonV1.RPC("load_animation_attack_Team1", sendToOther, target,"Damage");
					else
						photonV1.RPC("load_animation_attack_Team1", sendToMaster, target,"Damage");
					}
				// Ends the team 2 attacker's turn; a team 1 target at zero health or below is
				// removed, and a PERSON type loads GameOver.
				turnbeast_Team2[selected_Beast_Number] = false;
				if (stats[target][(int)Stats.HEALTH] <= 0) //makes sure its in bound check for condition if he already dead
                    {
                    StartCoroutine(Destroy_Weebeast(target));
                    print("It is this one that is called 12");
                    teamColumn[target] = teamRow[target] = -2;
                    if (stats[target][(int)Stats.PLAYER_TYPE] == (int)PlayerType.PERSON)
                        {
                        Application.LoadLevel("GameOver");
                        }
                    }
				
				}
			// Runs for both teams after all damage, counter and removal steps have been started.
			change_turn();
			}

        //This method checks if defender would die from original attack if it kills - done
        private void conjunction_counter(int friend, bool isTeam1)
            {
			//If team 1 the damages on enemies are appplied
			PhotonView photonV1 = PhotonView.Get(this);
			// For team 1 the attacker is stats[selected_Beast_Number] and the defender is
			// enemystats[target]. The difference between their column 4 values picks the order of
			// the conjunction damage and the defender's counter.
			if(isTeam1)
				{
				// Example: an attacker value of 6 against a defender value of 2 gives 4, which is
				// at least 2, so there is damage and no counter. Values of 3 and 2 give 1, so
				// damage lands first and then the counter. Values of 2 and 3 give -1, so the
				// counter lands first.
				int selected_val = (int)stats[selected_Beast_Number][4] - (int)enemystats[target][4];
				if (PhotonNetwork.isMasterClient)
					{
					// When the difference is at least the defender's own column 4 value, the
					// conjunction damage lands and the defender gets no counter.
					if (selected_val >= (enemystats[target][4])) //if the Id difference is 2 script
						{
						damage_received_team2[target] = conjunction_damage(stats, enemystats, friend);
						enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target]; //Attack 
						photonV1.RPC("load_health_Team2", sendToOther, target, enemystats[target][(int)Stats.HEALTH]);
						}
					else if (selected_val >= 0) //if the Id difference is 1 max script
						{
						damage_received_team2[target] = conjunction_damage(stats, enemystats, friend);
						enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target]; //Attack 
						photonV1.RPC("load_health_Team2", sendToOther, target, enemystats[target][(int)Stats.HEALTH]);
						if (isAlive(!isTeam1, target))
							{
							elemental_counter_on_reach(isTeam1);
							}
						}
					else//if youre the defending beast meaning its your oppnents turn and you get attacked
						{
						elemental_counter_on_reach(isTeam1);
						if (isAlive(isTeam1, selected_Beast_Number))
							{ //if the Id difference is 1 max nonscript
							damage_received_team2[target] = conjunction_damage(stats, enemystats, friend);
							enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target]; //Attack 
							photonV1.RPC("load_health_Team2", sendToOther, target, enemystats[target][(int)Stats.HEALTH]);
							}
                        }
                    // Sends the negated team 2 damage to the peer's damage method. When offline,
                    // PhotonTargets.All also runs it on this client.
                    photonV1.RPC("damage", offline ? PhotonTargets.All : sendToOther, damage_received_team2[target] * -1, target, false);
					}
				else
					{
					// The non-master path repeats the same three cases, sending health updates to
					// sendToMaster.
					if (selected_val >= (enemystats[target][4])) //if the Id difference is 2 script
						{
						damage_received_team2[target] = conjunction_damage(stats, enemystats, friend);
						enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target]; //Attack 
						photonV1.RPC("load_health_Team2", sendToMaster, target, enemystats[target][(int)Stats.HEALTH]);
						}
					else if (selected_val >= 0) //if the Id difference is 1 max script
						{
						damage_received_team2[target] = conjunction_damage(stats, enemystats, friend);
						enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target]; //Attack 
						photonV1.RPC("load_health_Team2", sendToMaster, target, enemystats[target][(int)Stats.HEALTH]);
						if (isAlive(!isTeam1, target))
							{
							elemental_counter_on_reach(isTeam1);
							}
						}
					else//if youre the defending beast meaning its your oppnents turn and you get attacked
						{
						elemental_counter_on_reach(isTeam1);
						if (isAlive(isTeam1, selected_Beast_Number))
							{ //if the Id difference is 1 max nonscript
							damage_received_team2[target] = conjunction_damage(stats, enemystats, friend);
							enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target]; //Attack 
							photonV1.RPC("load_health_Team2", sendToMaster, target, enemystats[target][(int)Stats.HEALTH]);
							}
                        }
                    // Unlike the master path, this damage RPC goes to sendToMaster whether or not
                    // offline is set.
                    photonV1.RPC("damage", sendToMaster, damage_received_team2[target] * -1, target, false);
					}
	
				}
			else
				{
				// Team 2 attacks: the roles swap, so the attacker is
				// enemystats[selected_Beast_Number] and the defender is stats[target], and the
				// results go into damage_received.
				int selected_val = (int)enemystats[selected_Beast_Number][4] - (int)stats[target][4];//id difference from attack
						if(PhotonNetwork.isMasterClient )
							{
							// Same three cases as for team 1: a difference at least the defender's
							// value gives no counter, a non-negative one gives damage then
							// counter, and a negative one gives counter then damage.
							if (selected_val >= (stats[target][4]))//id difference is 2 from script
								{
								damage_received[target] = conjunction_damage(enemystats, stats, friend);
								stats[target][(int)Stats.HEALTH] -= damage_received[target]; //Attack 
								photonV1.RPC("load_health_Team1", sendToOther, target, stats[target][(int)Stats.HEALTH]);
								}
							else if (selected_val >= 0)//if Id difference is 1 in script
								{
								damage_received[target] = conjunction_damage(enemystats, stats, friend);
								stats[target][(int)Stats.HEALTH] -= damage_received[target]; //Attack 
								photonV1.RPC("load_health_Team1", sendToOther, target, stats[target][(int)Stats.HEALTH]);
								// isAlive is asked about the defender with the opposite team flag;
								// the counter only follows if the defender survived the
								// conjunction damage.
								if (isAlive(!isTeam1, target))
									{
									elemental_counter_on_reach(isTeam1);
									}
								}
							else//id difference is 1 from non script
								{//if youre the defending beast meaning its your oppnents turn and you get attacked
								elemental_counter_on_reach(isTeam1);
								// Here isAlive checks the attacker after the counter, so a counter
								// that kills the attacker cancels the conjunction damage.
								if (isAlive(isTeam1, selected_Beast_Number))
									{
									damage_received[target] = conjunction_damage(enemystats, stats, friend);
                                    stats[target][(int)Stats.HEALTH] -= damage_received[target]; //Attack 
									photonV1.RPC("load_health_Team1", sendToOther, target, stats[target][(int)Stats.HEALTH]);
									}
								}
							// Sends the negated team 1 damage to the peer's damage method, or to
							// everyone when offline.
							photonV1.RPC ("damage", offline ? PhotonTargets.All : sendToOther, damage_received[target] * -1, target, true);
							}
						else{
							// Non-master copy of the same three cases, with health RPCs sent to
							// sendToMaster.
							if (selected_val >= (stats[target][4]))//id difference is 2 from script
								{
								damage_received[target] = conjunction_damage(enemystats, stats, friend);
								stats[target][(int)Stats.HEALTH] -= damage_received[target]; //Attack 
								photonV1.RPC("load_health_Team1", sendToMaster, target, stats[target][(int)Stats.HEALTH]);
								}
							else if (selected_val >= 0)//if Id difference is 1 in script
								{
								damage_received[target] = conjunction_damage(enemystats, stats, friend);
								stats[target][(int)Stats.HEALTH] -= damage_received[target]; //Attack 
								photonV1.RPC("load_health_Team1", sendToMaster, target, stats[target][(int)Stats.HEALTH]);
								if (isAlive(!isTeam1, target))
									{
									elemental_counter_on_reach(isTeam1);
									}
								}
							else//id difference is 1 from non script
								{//if youre the defending beast meaning its your oppnents turn and you get attacked
								elemental_counter_on_reach(isTeam1);
								if (isAlive(isTeam1, selected_Beast_Number))
									{
									damage_received[target] = conjunction_damage(enemystats, stats, friend);
                                    stats[target][(int)Stats.HEALTH] -= damage_received[target]; //Attack 
									photonV1.RPC("load_health_Team1", sendToMaster, target, stats[target][(int)Stats.HEALTH]);
									}
								}
							// Reports the team 1 damage to the master client.
							photonV1.RPC ("damage", sendToMaster, damage_received[target] * -1, target, true);
							}
				//End of else !isTeam1
				}
			//end of conjunction_counter
			}
		}   
