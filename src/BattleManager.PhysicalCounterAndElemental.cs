/*
 * Resolves a physical or elemental strike between the selected beast of one side and its target,
 * including whether and when the target strikes back. physical_counter and elemental_counter
 * compare the two range stats to choose the order: the attacker alone, the attacker then a
 * counter, or the counter then the attacker. physical_counter_on_reach uses the target's shape
 * value and both grid positions to decide whether a counter happens, and physical_counter_damage
 * computes and applies it. Each health change is written into the shared stats or enemystats
 * arrays and sent to the other client by Photon RPC. All methods read selected_Beast_Number and
 * target, so both must be set before a call, and elemental_attack wraps elemental_counter with
 * animations, defeat handling, effects and the turn change.
 */
using UnityEngine;
using System.Linq;

public partial class BattleManager : MonoBehaviour
{
	// [0] = attack
	// [1] = defense
	// [2] = speed
	// [3] = movement
	// [4] = Range
	// [5] = Health
	// [6] = Bonus Type (Fire, Water, Shadow, RIM, etc.) -- This is used to calculate Terrain Advantages
	// [7] = Attack Type (Need to check terrain first)
	// [8] = Level
	
	void physical_counter(bool isTeam1)
	{
		// Resolves a physical strike and picks the order of blow and counter from the range stat
		// at index 4. The attacker's range minus the target's range sets the case: ranges 3
		// against 1 give 2, which reaches 1, so only the attacker strikes; 2 against 2 give 0, so
		// the attacker strikes and the target may then counter; 1 against 2 give -1, so the
		// counter comes first. isTeam1 chooses which array holds the attacker. The PhotonView
		// found here carries every RPC below.
		PhotonView 	photonView = PhotonView.Get(this);
		
		// If True, then this function was called by the one clicking on team two
		if(isTeam1)
		{
			// Both ranges are cast to int before subtracting, so any fraction is dropped: ranges
			// 2.5 and 1 give 1.
			int range = (int)stats[selected_Beast_Number][4] - (int)enemystats[target][4];
			// The difference is compared with the target's uncast range. If the target's range is
			// 0, every difference of 0 or more lands here and no counter is checked.
			if(range >= enemystats[target][4])
			{
				// physical_damage takes the attacker's array first. The result is stored so the
				// damage RPC after the branches can report it.
				damage_received_team2[target] = physical_damage(stats,enemystats);
				
				// Health is lowered locally first, so the RPC carries the new total and not the
				// amount.
				enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target];
				
				// The master sends to the other peer and a non-master sends to the master, so the
				// update reaches the opposite client in both cases.
				if( PhotonNetwork.isMasterClient )
				{
					photonView.RPC("load_health_Team2", sendToOther, target, enemystats[target][(int)Stats.HEALTH]);
				}
				else
				{
					photonView.RPC("load_health_Team2", sendToMaster, target, enemystats[target][(int)Stats.HEALTH]);
				}
			}
			else if( range >= 0 )
			{
				damage_received_team2[target] = physical_damage(stats,enemystats);
				
				enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target];
				
				if( PhotonNetwork.isMasterClient )
				{
					photonView.RPC("load_health_Team2", sendToOther, target, enemystats[target][(int)Stats.HEALTH]);
				}
				else
				{
					photonView.RPC("load_health_Team2", sendToMaster, target, enemystats[target][(int)Stats.HEALTH]);
				}
				
				// The previous code is really important
				// It was moved to the beginning of this loop
				// This is to see whether or not the enemy will die so the FX doesn't get activated before the previous one is destroyed
				if( isAlive(!isTeam1, target) )
				{
					// The counter is checked only if the target survived the blow. The target's
					// side is passed to isAlive as the opposite of isTeam1.
					physical_counter_on_reach(isTeam1);
				}
			}
			// If none are true, the attack is submitted / Or if it will, it'll just be after the melee attacks are complete
			else
			{
				// The counter resolves before the main blow. The attacker only strikes if it
				// survives the counter; a blow that never lands does no damage.
				damage_received_team2[target] = 0;
				physical_counter_on_reach(isTeam1);
				// Here the attacker's own side is checked, because the counter may already have
				// brought its health to zero.
				if( isAlive(isTeam1, selected_Beast_Number) )
				{
					damage_received_team2[target] = physical_damage(stats,enemystats);
					
					enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target];
					
					if( PhotonNetwork.isMasterClient )
					{
						photonView.RPC("load_health_Team2", sendToOther, target, enemystats[target][(int)Stats.HEALTH]);
					}
					else
					{
						photonView.RPC("load_health_Team2", sendToMaster, target, enemystats[target][(int)Stats.HEALTH]);
					}
				}
			}
			
			// false marks a team-two beast as the one hurt; physical_counter_damage passes true
			// for a team-one beast. When offline, PhotonTargets.All also runs the damage RPC on
			// this client.
			if( PhotonNetwork.isMasterClient )
			{
				// This runs after every branch, so the other client is told the damage even when
				// the attacker fell and never struck; the amount is then 0. It is sent negated.
				photonView.RPC("damage", offline ? PhotonTargets.All : sendToOther, damage_received_team2[target]*-1, target, false);
			}
			else
			{
				photonView.RPC("damage", sendToMaster, damage_received_team2[target]*-1, target, false);
			}
		}
		// This else is for Team Two to attack first
		else
		{
			// This mirrors the team-one case with the arrays swapped: enemystats holds the
			// attacker and stats holds the target.
			int range = (int)enemystats[selected_Beast_Number][4] - (int)stats[target][4];
			
			// Unlike the team-one branch, the master test is made once here. Each half repeats all
			// three range cases with a fixed RPC destination.
			if( PhotonNetwork.isMasterClient )
			{
				if(range >= stats[target][4])
				{
					damage_received[target] = physical_damage(enemystats,stats);
					
					stats[target][(int)Stats.HEALTH] -= damage_received[target];
					
					photonView.RPC("load_health_Team1", sendToOther, target, stats[target][(int)Stats.HEALTH]);
				}
				else if( range >= 0 )
				{
					damage_received[target] = physical_damage(enemystats,stats);
					
					stats[target][(int)Stats.HEALTH] -= damage_received[target];
					
					photonView.RPC("load_health_Team1", sendToOther, target, stats[target][(int)Stats.HEALTH]);
					
					if( isAlive(!isTeam1, target) )
					{
						physical_counter_on_reach(isTeam1);
					}
				}
				// If none are true, the attack is submitted / Or if it will, it'll just be after the melee attacks are complete
				else
				{
					// The entry is cleared before the counter. If the attacker falls, the damage
					// RPC below then reports 0 and not a value left from an earlier strike.
					damage_received[target] = 0;
					physical_counter_on_reach(isTeam1);
					if( isAlive(isTeam1, selected_Beast_Number) )
					{
						damage_received[target] = physical_damage(enemystats,stats);
						
						stats[target][(int)Stats.HEALTH] -= damage_received[target];
						
						photonView.RPC("load_health_Team1", sendToOther, target, stats[target][(int)Stats.HEALTH]);
					}
				}
				
				// true marks a team-one beast as hurt. As above, offline sends the RPC to every
				// client.
				photonView.RPC("damage", offline ? PhotonTargets.All : sendToOther, damage_received[target]*-1, target, true);
			}
			else
			{
				// This is the non-master copy of the three cases: every health update and the
				// final damage RPC go to the master, whether or not offline is set.
				if(range >= stats[target][4])
				{
					damage_received[target] = physical_damage(enemystats,stats);
					
					stats[target][(int)Stats.HEALTH] -= damage_received[target];
					
					photonView.RPC("load_health_Team1", sendToMaster, target, stats[target][(int)Stats.HEALTH]);
				}
				else if( range >= 0 )
				{
					damage_received[target] = physical_damage(enemystats,stats);
					
					stats[target][(int)Stats.HEALTH] -= damage_received[target];
					
					photonView.RPC("load_health_Team1", sendToMaster, target, stats[target][(int)Stats.HEALTH]);
					
					if( isAlive(!isTeam1, target) )
					{
						physical_counter_on_reach(isTeam1);
					}
				}
				// If none are true, the attack is submitted / Or if it will, it'll just be after the melee attacks are complete
				else
				{
					damage_received[target] = 0;
					physical_counter_on_reach(isTeam1);
					if( isAlive(isTeam1, selected_Beast_Number) )
					{
						damage_received[target] = physical_damage(enemystats,stats);
						
						stats[target][(int)Stats.HEALTH] -= damage_received[target];
						
						photonView.RPC("load_health_Team1", sendToMaster, target, stats[target][(int)Stats.HEALTH]);
					}
				}
				
				photonView.RPC("damage", sendToMaster, damage_received[target]*-1, target, true);
			}
		}
	}
	
	/// <summary>
	/// Decides whether the target can counter the attacker. It uses the target's shape value, read
	/// from team2 or team (cases 1 to 4), and the column and row of both beasts. On a match it
	/// calls physical_counter_damage; any other shape value gives no counter. Column and row
	/// distances are tested separately, so a diagonal neighbour is one column and one row away.
	/// </summary>
	void physical_counter_on_reach(bool isTeam1)
	{
		// If this condition is true, then the attacking beast is a member from team one
		if(isTeam1)
		{
			switch(team2[target])
			{
				// J shape
				case 1:
				
				// A counter happens when the attacker is on the target's cell or one straight step
				// away. With the target at column 4, row 4, an attacker at column 5, row 4 is
				// countered, but one at column 5, row 5 is not.
				if(((enemyColumn[target] == teamColumn[selected_Beast_Number] || enemyColumn[target] == teamColumn[selected_Beast_Number]+1 || enemyColumn[target] == teamColumn[selected_Beast_Number]-1) && enemyRow[target] == teamRow[selected_Beast_Number])
				|| ((enemyRow[target] == teamRow[selected_Beast_Number] || enemyRow[target] == teamRow[selected_Beast_Number]+1 || enemyRow[target] == teamRow[selected_Beast_Number]-1) && enemyColumn[target] == teamColumn[selected_Beast_Number]))
				{
					physical_counter_damage(isTeam1);
				}
				
				break;
				
				// L shape
				case 2:
				
				// && binds tighter than ||, so each test means equal, or within two either way.
				// Together with the row test, this keeps the attacker inside the 5 by 5 square
				// around the target.
				if(teamColumn[selected_Beast_Number] == enemyColumn[target] || teamColumn[selected_Beast_Number] <= enemyColumn[target]+2 && teamColumn[selected_Beast_Number] >= enemyColumn[target]-2)
				{
					if(teamRow[selected_Beast_Number] == enemyRow[target] || teamRow[selected_Beast_Number] <= enemyRow[target]+2 && teamRow[selected_Beast_Number] >= enemyRow[target]-2)
					{
						// This drops the inner 3 by 3 square, so only attackers exactly two
						// columns or two rows away are countered. With the target at column 4, row
						// 4, an attacker at column 6, row 5 is countered and one at column 5, row
						// 5 is not.
						if((teamColumn[selected_Beast_Number] != enemyColumn[target] && teamColumn[selected_Beast_Number] != enemyColumn[target]+1 && teamColumn[selected_Beast_Number] != enemyColumn[target]-1)
						|| (teamRow[selected_Beast_Number] != enemyRow[target] && teamRow[selected_Beast_Number] != enemyRow[target]+1 && teamRow[selected_Beast_Number] != enemyRow[target]-1))
						{
							physical_counter_damage(isTeam1);
						}
					}
				}
				
				break;
				
				// l shape
				case 3:
				
				// The first test covers the same cell and all eight cells around it, diagonals
				// included. The else-if below adds cells exactly two straight steps away, so with
				// the target at column 4, row 4, an attacker at column 4, row 6 is also countered.
				if((enemyColumn[target] == teamColumn[selected_Beast_Number] || enemyColumn[target] == teamColumn[selected_Beast_Number]+1 || enemyColumn[target] == teamColumn[selected_Beast_Number]-1)
				&& (enemyRow[target] == teamRow[selected_Beast_Number] || enemyRow[target] == teamRow[selected_Beast_Number]+1 || enemyRow[target] == teamRow[selected_Beast_Number]-1))
				{
					physical_counter_damage(isTeam1);
				}
				else if(((enemyColumn[target] == teamColumn[selected_Beast_Number] || enemyColumn[target] == teamColumn[selected_Beast_Number]+2 || enemyColumn[target] == teamColumn[selected_Beast_Number]-2) && enemyRow[target] == teamRow[selected_Beast_Number])
				|| ((enemyRow[target] == teamRow[selected_Beast_Number] || enemyRow[target] == teamRow[selected_Beast_Number]+2 || enemyRow[target] == teamRow[selected_Beast_Number]-2) && enemyColumn[target] == teamColumn[selected_Beast_Number]))
				{
					physical_counter_damage(isTeam1);
				}
				
				break;
				
				// Tamagotchi
				// It should only give counter if it is by the head
				case 4:
				
				// This is the same test as shape 1: the same cell or one orthogonal step.
				if(((enemyColumn[target] == teamColumn[selected_Beast_Number] || enemyColumn[target] == teamColumn[selected_Beast_Number]+1 || enemyColumn[target] == teamColumn[selected_Beast_Number]-1) && enemyRow[target] == teamRow[selected_Beast_Number])
				|| ((enemyRow[target] == teamRow[selected_Beast_Number] || enemyRow[target] == teamRow[selected_Beast_Number]+1 || enemyRow[target] == teamRow[selected_Beast_Number]-1) && enemyColumn[target] == teamColumn[selected_Beast_Number]))
				{
					physical_counter_damage(isTeam1);
				}
				
				break;
			}
		}
		// Else, team two is attacking
		else
		{
			// These are the same four patterns with the sides swapped. The attacker's position
			// comes from enemyColumn and enemyRow, the target's from teamColumn and teamRow, and
			// the shape from team.
			switch(team[target])
			{
				// J shape
				case 1:
				
				if(((enemyColumn[selected_Beast_Number] == teamColumn[target] || enemyColumn[selected_Beast_Number] == teamColumn[target]+1 || enemyColumn[selected_Beast_Number] == teamColumn[target]-1) && enemyRow[selected_Beast_Number] == teamRow[target])
				|| ((enemyRow[selected_Beast_Number] == teamRow[target] || enemyRow[selected_Beast_Number] == teamRow[target]+1 || enemyRow[selected_Beast_Number] == teamRow[target]-1) && enemyColumn[selected_Beast_Number] == teamColumn[target]))
				{
					physical_counter_damage(isTeam1);
				}
				
				break;
				
				// L shape
				case 2:
				
				// This uses the same 5 by 5 bound and the same 3 by 3 exclusion as the team-one L
				// case.
				if(enemyColumn[selected_Beast_Number] == teamColumn[target] || enemyColumn[selected_Beast_Number] <= teamColumn[target]+2 && enemyColumn[selected_Beast_Number] >= teamColumn[target]-2)
				{
					if(enemyRow[selected_Beast_Number] == teamRow[target] || enemyRow[selected_Beast_Number] <= teamRow[target]+2 && enemyRow[selected_Beast_Number] >= teamRow[target]-2)
					{
						if((enemyColumn[selected_Beast_Number] != teamColumn[target] && enemyColumn[selected_Beast_Number] != teamColumn[target]+1 && enemyColumn[selected_Beast_Number] != teamColumn[target]-1)
						|| (enemyRow[selected_Beast_Number] != teamRow[target] && enemyRow[selected_Beast_Number] != teamRow[target]+1 && enemyRow[selected_Beast_Number] != teamRow[target]-1))
						{
							physical_counter_damage(isTeam1);
						}
					}
				}
				
				break;
				
				// l shape
				case 3:
				
				if((teamColumn[target] == enemyColumn[selected_Beast_Number] || teamColumn[target] == enemyColumn[selected_Beast_Number]+1 || teamColumn[target] == enemyColumn[selected_Beast_Number]-1)
				&& (teamRow[target] == enemyRow[selected_Beast_Number] || teamRow[target] == enemyRow[selected_Beast_Number]+1 || teamRow[target] == enemyRow[selected_Beast_Number]-1))
				{
					physical_counter_damage(isTeam1);
				}
				else if(((enemyColumn[selected_Beast_Number] == teamColumn[target] || enemyColumn[selected_Beast_Number] == teamColumn[target]+2 || enemyColumn[selected_Beast_Number] == teamColumn[target]-2) && enemyRow[selected_Beast_Number] == teamRow[target])
				|| ((enemyRow[selected_Beast_Number] == teamRow[target] || enemyRow[selected_Beast_Number] == teamRow[target]+2 || enemyRow[selected_Beast_Number] == teamRow[target]-2) && enemyColumn[selected_Beast_Number] == teamColumn[target]))
				{
					physical_counter_damage(isTeam1);
				}
				
				break;
				
				// Tamagotchi
				// It should only give counter if it is by the head
				case 4:
				
				if(((enemyColumn[selected_Beast_Number] == teamColumn[target] || enemyColumn[selected_Beast_Number] == teamColumn[target]+1 || enemyColumn[selected_Beast_Number] == teamColumn[target]-1) && enemyRow[selected_Beast_Number] == teamRow[target])
				|| ((enemyRow[selected_Beast_Number] == teamRow[target] || enemyRow[selected_Beast_Number] == teamRow[target]+1 || enemyRow[selected_Beast_Number] == teamRow[target]-1) && enemyColumn[selected_Beast_Number] == teamColumn[target]))
				{
					physical_counter_damage(isTeam1);
				}
				
				break;
			}
		}
	}
	
	/// <summary>
	/// Applies the target's counter to the attacker. The base is the target's attack at index 0. It
	/// is doubled or halved by the target's PLAYER_TYPE against the attacker's, then scaled by the
	/// attacker's defense factor and a random factor. Example: attack 40 of type 1 against type 3
	/// gives 80; defense 20 at level 5 gives 1 - 20/50 = 0.6, making 48; the random factor from 0.6
	/// to 1 leaves 28.8 to 48.
	/// </summary>
	void physical_counter_damage(bool isTeam1)
	{
		if(isTeam1)
		{
			// Setting variables into elements
			float counter_damage = enemystats[target][0];
			
			// Only types 1, 2 and 3 change the value. Any other type keeps the base attack.
			switch((int)enemystats[target][(int)Stats.PLAYER_TYPE])
			{
				// Fire (Stronger element == Leaf, Weaker Element == Water)
				case 1:
				
				if(stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 2)
				{
					counter_damage /= 2;
				}
				else if(stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 3)
				{
					counter_damage *= 2;
				}
				break;
			
				// Water (Stronger element == Fire, Weaker Element == Leaf)
				case 2:
				
				if(stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 1)
				{
					counter_damage *= 2;
				}
				else if(stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 3)
				{
					counter_damage /= 2;
				}
				break;
			
				// Leaf (Stronger element == Water, Weaker Element == Fire)
				 case 3:
				
				if(stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 1)
				{
					counter_damage /= 2;
				}
				else if(stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 2)
				{
					counter_damage *= 2;
				}
				break;
			
				// Nativo
				default:
				break;
			}
			
			// Level is the divisor, so it must be nonzero. The factor is 1 at defense 0 and
			// reaches 0 when defense equals ten times the level. It stays within 0 to 1 only while
			// defense is in that span.
			float defense_factor = 1 - (stats[selected_Beast_Number][1] / (stats[selected_Beast_Number][(int)Stats.LEVEL] * 10));
			counter_damage *= defense_factor;
			
			// NEW ADDITION TO DAMAGE FORMULA (RAN RANGE OF 0.6F to 1)
			counter_damage *= Random.Range (0.6f, 1);
			
			// The amount is stored in damage_received under the attacker's index, the same array
			// the main blow uses for team-one targets.
			damage_received[selected_Beast_Number] = counter_damage;
			// damage is called locally here with the value negated and true for a team-one beast.
			// Only the new health total is sent to the other client below.
			damage(counter_damage*-1, selected_Beast_Number, true);
			stats[selected_Beast_Number][(int)Stats.HEALTH] -= counter_damage;
			
			PhotonView photonView2 = PhotonView.Get(this);
			
			if( PhotonNetwork.isMasterClient )
			{
				photonView2.RPC("load_health_Team1", sendToOther, selected_Beast_Number, stats[selected_Beast_Number][(int)Stats.HEALTH]);
			}
			else
			{
				photonView2.RPC("load_health_Team1", sendToMaster, selected_Beast_Number, stats[selected_Beast_Number][(int)Stats.HEALTH]);
			}
			
			// Health of zero or below counts as defeat.
			if(stats[selected_Beast_Number][(int)Stats.HEALTH] <= 0)
			{
				// Removal runs as a coroutine while the rest of this block disables the beast's
				// menu button, changes its sprite and overwrites its position.
				StartCoroutine( Destroy_Weebeast(selected_Beast_Number) );
				
				print("It is this one that is called 5");
				menuWB[selected_Beast_Number].collider.enabled = false;
				
				Check_ids check_id = new Check_ids();
				
				menuWB[selected_Beast_Number].transform.FindChild("UISprite").GetComponent<UISprite>().spriteName = check_id.checkNameButton((int)stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE], 69);
				
				// The column and row are set to -2, so later position checks compare against that
				// value and not the beast's last cell.
				teamColumn[selected_Beast_Number] = -2;
				teamRow[selected_Beast_Number] = -2;
				
				// A defeated beast of type PERSON ends the match by loading the GameOver scene.
				if(stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE]==(int)PlayerType.PERSON)
				{
					Application.LoadLevel("GameOver");
				}
			}
		}
		else
		{
			// Setting variables into elements
			float counter_damage = stats[target][0];
			
			// This mirrors the branch above. The base and element come from the team-one target;
			// defense, level and health come from the team-two attacker.
			switch((int)stats[target][(int)Stats.PLAYER_TYPE])
			{
				// Fire (Stronger element == Leaf, Weaker Element == Water)
				case 1:
				
				if(enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 2)
				{
					counter_damage /= 2;
				}
				else if(enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 3)
				{
					counter_damage *= 2;
				}
				break;
			
				// Water (Stronger element == Fire, Weaker Element == Leaf)
				case 2:
				
				if(enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 1)
				{
					counter_damage *= 2;
				}
				else if(enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 3)
				{
					counter_damage /= 2;
				}
				break;
			
				// Leaf (Stronger element == Water, Weaker Element == Fire)
				 case 3:
				
				if(enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 1)
				{
					counter_damage /= 2;
				}
				else if(enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] == 2)
				{
					counter_damage *= 2;
				}
				break;
			
				// Nativo
				default:
				break;
			}
			
			float defense_factor = 1 - (enemystats[selected_Beast_Number][1] / (enemystats[selected_Beast_Number][(int)Stats.LEVEL] * 10));
			counter_damage *= defense_factor;
			
			counter_damage *= Random.Range (0.6f, 1);
			
			// The amount is recorded in damage_received_team2 and reported with false, which marks
			// a team-two beast as hurt.
			damage_received_team2[selected_Beast_Number] = counter_damage;
			damage(counter_damage*-1, selected_Beast_Number, false);
			enemystats[selected_Beast_Number][(int)Stats.HEALTH] -= counter_damage;
			
			PhotonView photonView2 = PhotonView.Get(this);
			
			if( PhotonNetwork.isMasterClient )
			{
				photonView2.RPC("load_health_Team2", sendToOther, selected_Beast_Number, enemystats[selected_Beast_Number][(int)Stats.HEALTH]);
			}
			else
			{
				photonView2.RPC("load_health_Team2", sendToMaster, selected_Beast_Number, enemystats[selected_Beast_Number][(int)Stats.HEALTH]);
			}
			
			if(enemystats[selected_Beast_Number][(int)Stats.HEALTH] <= 0)
			{
				print(enemies[selected_Beast_Number].name);
				StartCoroutine( Destroy_Enemy(selected_Beast_Number) );
				print("It is this one that is called 6");
				
				menuWB[selected_Beast_Number].collider.enabled = false;
				
				Check_ids check_id = new Check_ids();
				
				menuWB[selected_Beast_Number].transform.FindChild("UISprite").GetComponent<UISprite>().spriteName = check_id.checkNameButton((int)enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE], 69);
				
				// The defeated team-two beast's enemyColumn and enemyRow are overwritten with -2,
				// in the same way as teamColumn and teamRow above.
				enemyColumn[selected_Beast_Number] = -2;
				enemyRow[selected_Beast_Number] = -2;
				
				if(enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE]==(int)PlayerType.PERSON)
				{
					Application.LoadLevel("GameOver");
				}
			}
		}
	}
	
	/// <summary>
	/// Runs a whole elemental turn for the selected beast. It plays the Elemental animation,
	/// resolves damage and any counter through elemental_counter, shows the target's Damage
	/// animation and handles the target's defeat. It then spawns the element's particle effect on
	/// both clients and calls change_turn. Each animation is repeated on the other client by RPC.
	/// </summary>
	public void elemental_attack(bool isTeam1)
	{
		PhotonView 	photonView = PhotonView.Get(this);
		
		if(isTeam1)
		{
			// Running animation
			if(selected_Beast_Number != numWB-1)
			{
				// The last slot, index numWB-1, gets no animation. WrapMode.Once with a queued
				// cross-fade plays Elemental once at double speed and then returns to Idle.
				weebeastsAnimNodes[selected_Beast_Number].animation.wrapMode = WrapMode.Once;
				weebeastsAnimNodes[selected_Beast_Number].animation["Elemental"].speed = 2f;
				weebeastsAnimNodes[selected_Beast_Number].animation.Play("Elemental");
				weebeastsAnimNodes[selected_Beast_Number].animation.CrossFadeQueued("Idle",0.3f,QueueMode.CompleteOthers);
				
				if( PhotonNetwork.isMasterClient )
				{
					photonView.RPC("load_animation_attack_Team1", sendToOther, selected_Beast_Number, "Elemental");
				}
				else
				{
					photonView.RPC("load_animation_attack_Team1", sendToMaster, selected_Beast_Number, "Elemental");
				}
			}
			
			// Damage is resolved before the target's animation and the defeat check, so the check
			// below sees the health left after this strike.
			elemental_counter(isTeam1);
			activate_camera_attacks(1, 2, -69);
			
			// Running Damage animation
			if(target != numEn-1)
			{
				enemiesAnimNodes[target].animation.wrapMode = WrapMode.Once;
				enemiesAnimNodes[target].animation["Damage"].speed = 2f;
				enemiesAnimNodes[target].animation.Play("Damage");
				enemiesAnimNodes[target].animation.CrossFadeQueued("Idle",0.3f,QueueMode.CompleteOthers);
				
				if( PhotonNetwork.isMasterClient )
				{
					photonView.RPC("load_animation_attack_Team2", sendToOther, target, "Damage");
				}
				else
				{
					photonView.RPC("load_animation_attack_Team2", sendToMaster, target, "Damage");
				}
			}
			
			// The attacker's turnbeast entry is cleared even if a counter has just brought its
			// health to zero.
			turnbeast[selected_Beast_Number] = false;
			
			// Only the target's defeat is handled in this method. A counter that fells the
			// attacker is not checked here.
			if(enemystats[target][(int)Stats.HEALTH] <= 0)
			{
				print(enemies[target].name);
				StartCoroutine( Destroy_Enemy(target) );
				print("It is this one that is called 7");
				enemyColumn[target] = -2;
				enemyRow[target] = -2;
				
				if(enemystats[target][(int)Stats.PLAYER_TYPE]==(int)PlayerType.PERSON)
				{
					Application.LoadLevel("GameOver");
				}
			}
			
			// The effect index is the attacker's ELEMENT_TYPE minus one, so element type 1 plays
			// effect 0.
			int effect = (int)stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
			effect--;
			
			// The effect is spawned locally and then by RPC at the same place: 2 units above the
			// target here, 5 units above it in the team-two branch.
			particlesFX(effect, enemies[target].transform.position + new Vector3(0f, 2f, 0f), enemies[target].transform.rotation);
			
			// THIS IS SO I CAN CALL THIS ON TEAM_TWO 
			if( PhotonNetwork.isMasterClient )
			{
				photonView.RPC("particlesFX", sendToOther, effect, enemies[target].transform.position + new Vector3(0f, 2f, 0f), enemies[target].transform.rotation);
			}
			else
			{
				photonView.RPC("particlesFX", sendToMaster, effect, enemies[target].transform.position + new Vector3(0f, 2f, 0f), enemies[target].transform.rotation);
			}
		}
		else
		{
			// This mirrors the team-one branch. The attacker's last slot, numEn-1, skips
			// Elemental, and the target side's last slot, numWB-1, skips Damage.
			if(selected_Beast_Number != numEn-1)
			{
				// Running animation
				enemiesAnimNodes[selected_Beast_Number].animation.wrapMode = WrapMode.Once;
				enemiesAnimNodes[selected_Beast_Number].animation["Elemental"].speed = 2f;
				enemiesAnimNodes[selected_Beast_Number].animation.Play("Elemental");
				enemiesAnimNodes[selected_Beast_Number].animation.CrossFadeQueued("Idle",0.3f,QueueMode.CompleteOthers);
				
				if( PhotonNetwork.isMasterClient )
				{
					photonView.RPC("load_animation_attack_Team2", sendToOther, selected_Beast_Number, "Elemental");
				}
				else
				{
					photonView.RPC("load_animation_attack_Team2", sendToMaster, selected_Beast_Number, "Elemental");
				}
			}
			
			elemental_counter(isTeam1);
			// The first argument is 2 for a team-two attacker, where the team-one branch passes 1.
			activate_camera_attacks(2, 2, -69);
			
			// Running damage animation
			if(target != numWB-1)
			{
				weebeastsAnimNodes[target].animation.wrapMode = WrapMode.Once;
				weebeastsAnimNodes[target].animation["Damage"].speed = 2f;
				weebeastsAnimNodes[target].animation.Play("Damage");
				weebeastsAnimNodes[target].animation.CrossFadeQueued("Idle",0.3f,QueueMode.CompleteOthers);
				
				if( PhotonNetwork.isMasterClient )
				{
					photonView.RPC("load_animation_attack_Team1", sendToOther, target, "Damage");
				}
				else
				{
					photonView.RPC("load_animation_attack_Team1", sendToMaster, target, "Damage");
				}
			}
			
			turnbeast_Team2[selected_Beast_Number] = false;
			
			if(stats[target][(int)Stats.HEALTH] <= 0)
			{
				StartCoroutine( Destroy_Weebeast(target) );
				print("It is this one that is called 8");
				teamColumn[target] = -2;
				teamRow[target] = -2;
				
				if(stats[target][(int)Stats.PLAYER_TYPE]==(int)PlayerType.PERSON)
				{
					Application.LoadLevel("GameOver");
				}
			}
			
			int effect = (int)enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE];
			effect--;
			
			particlesFX(effect, weebeasts[target].transform.position + new Vector3(0f, 5f, 0f), weebeasts[target].transform.rotation);
			
			if( PhotonNetwork.isMasterClient )
			{
				photonView.RPC("particlesFX", sendToOther, effect, weebeasts[target].transform.position + new Vector3(0f, 5f, 0f), weebeasts[target].transform.rotation);
			}
			else
			{
				photonView.RPC("particlesFX", sendToMaster, effect, weebeasts[target].transform.position + new Vector3(0f, 5f, 0f), weebeasts[target].transform.rotation);
			}
		}
		
		// Both branches reach this line, so the turn changes after every elemental attack.
		change_turn();
	}
	
	/// <summary>
	/// Elemental version of physical_counter with the same three range cases. The strike comes from
	/// elemental_damage and is then adjusted in place by terrain_multiplier and defense_multiplier.
	/// The counter goes through elemental_counter_on_reach. With ranges 1 against 2, the counter is
	/// resolved first and the strike lands only if the attacker survives.
	/// </summary>
	void elemental_counter(bool isTeam1)
	{
		PhotonView photonView = PhotonView.Get(this);
		
		if(isTeam1)
		{
			int range = (int)stats[selected_Beast_Number][4] - (int)enemystats[target][4];
			
			if(range >= enemystats[target][4])
			{
				damage_received_team2[target] = elemental_damage(stats,enemystats);
				
				// Both multipliers change the stored array entry through ref, so health below
				// drops by the adjusted amount. The arguments are 1 then 2 for a team-one attacker
				// and become 2 then 1 when team two attacks.
				terrain_multiplier(ref damage_received_team2[target], 1);
				defense_multiplier(ref damage_received_team2[target], 2);
				
				enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target];
				
				if( PhotonNetwork.isMasterClient )
				{
					photonView.RPC("load_health_Team2", sendToOther, target, enemystats[target][(int)Stats.HEALTH]);
				}
				else
				{
					photonView.RPC("load_health_Team2", sendToMaster, target, enemystats[target][(int)Stats.HEALTH]);
				}
			}
			else if( range >= 0 )
			{
				damage_received_team2[target] = elemental_damage(stats,enemystats);
				
				terrain_multiplier(ref damage_received_team2[target], 1);
				defense_multiplier(ref damage_received_team2[target], 2);
				
				enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target];
				
				if( PhotonNetwork.isMasterClient )
				{
					photonView.RPC("load_health_Team2", sendToOther, target, enemystats[target][(int)Stats.HEALTH]);
				}
				else
				{
					photonView.RPC("load_health_Team2", sendToMaster, target, enemystats[target][(int)Stats.HEALTH]);
				}
				
				// The previous code is really important
				// It was moved to the beginning of this loop
				// This is to see whether or not the enemy will die so the FX doesn't get activated before the previous one is destroyed
				if( isAlive(!isTeam1, target) )
				{
					elemental_counter_on_reach(isTeam1);
				}
			}
			// If none are true, the attack is submitted / Or if it will, it'll just be after the melee attacks are complete
			else
			{
				// The counter comes first. The strike and its health update follow only if the
				// attacker is still alive.
				elemental_counter_on_reach(isTeam1);
				if( isAlive(isTeam1, selected_Beast_Number) )
				{
					damage_received_team2[target] = elemental_damage(stats,enemystats);
					
					terrain_multiplier(ref damage_received_team2[target], 1);
					defense_multiplier(ref damage_received_team2[target], 2);
					
					enemystats[target][(int)Stats.HEALTH] -= damage_received_team2[target];
					
					if( PhotonNetwork.isMasterClient )
					{
						photonView.RPC("load_health_Team2", sendToOther, target, enemystats[target][(int)Stats.HEALTH]);
					}
					else
					{
						photonView.RPC("load_health_Team2", sendToMaster, target, enemystats[target][(int)Stats.HEALTH]);
					}
				}
			}
			
			// The damage RPC is sent after every case, negated, with false for a team-two target.
			// Offline routes it to all clients.
			if( PhotonNetwork.isMasterClient )
			{
				photonView.RPC("damage", offline ? PhotonTargets.All : sendToOther, damage_received_team2[target]*-1, target, false);
			}
			else
			{
				photonView.RPC("damage", sendToMaster, damage_received_team2[target]*-1, target, false);
			}
		}
		// This else is for Team Two to attack first
		else
		{
			// For a team-two attacker the arrays swap. Unlike physical_counter, the master test
			// sits inside each case here.
			int range = (int)enemystats[selected_Beast_Number][4] - (int)stats[target][4];
			
			if(range >= stats[target][4])
			{
				damage_received[target] = elemental_damage(enemystats,stats);
				
				terrain_multiplier(ref damage_received[target], 2);
				defense_multiplier(ref damage_received[target], 1);
				
				stats[target][(int)Stats.HEALTH] -= damage_received[target];
				
				if( PhotonNetwork.isMasterClient )
				{
					photonView.RPC("load_health_Team1", sendToOther, target, stats[target][(int)Stats.HEALTH]);
				}
				else
				{
					photonView.RPC("load_health_Team1", sendToMaster, target, stats[target][(int)Stats.HEALTH]);
				}
			}
			else if( range >= 0 )
			{
				damage_received[target] = elemental_damage(enemystats,stats);
				
				terrain_multiplier(ref damage_received[target], 2);
				defense_multiplier(ref damage_received[target], 1);
				
				stats[target][(int)Stats.HEALTH] -= damage_received[target];
				
				if( PhotonNetwork.isMasterClient )
				{
					photonView.RPC("load_health_Team1", sendToOther, target, stats[target][(int)Stats.HEALTH]);
				}
				else
				{
					photonView.RPC("load_health_Team1", sendToMaster, target, stats[target][(int)Stats.HEALTH]);
				}
				
				if( isAlive(!isTeam1, target) )
				{
					elemental_counter_on_reach(isTeam1);
				}
			}
			// If none are true, the attack is submitted / Or if it will, it'll just be after the melee attacks are complete
			else
			{
				elemental_counter_on_reach(isTeam1);
				if( isAlive(isTeam1, selected_Beast_Number) )
				{
					damage_received[target] = elemental_damage(enemystats,stats);
					
					terrain_multiplier(ref damage_received[target], 2);
					defense_multiplier(ref damage_received[target], 1);
					
					stats[target][(int)Stats.HEALTH] -= damage_received[target];
					
					if( PhotonNetwork.isMasterClient )
					{
						photonView.RPC("load_health_Team1", sendToOther, target, stats[target][(int)Stats.HEALTH]);
					}
					else
					{
						photonView.RPC("load_health_Team1", sendToMaster, target, stats[target][(int)Stats.HEALTH]);
					}
				}
			}
			
			// true marks the team-one target as hurt. A non-master always sends to the master.
			if( PhotonNetwork.isMasterClient )
			{
				photonView.RPC("damage", offline ? PhotonTargets.All : sendToOther, damage_received[target]*-1, target, true);
			}
			else
			{
				photonView.RPC("damage", sendToMaster, damage_received[target]*-1, target, true);
			}
		}
	}
}
