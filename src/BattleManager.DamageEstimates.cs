/*
 * Works out the numbers shown before a strike: physical and elemental damage estimates, a text
 * line that says whether the target can strike back from where it stands, terrain and defense
 * multipliers, and the damage of a combined attack by two beasts. physical_damage_estimate and
 * elemental_damage_estimate read only the stat arrays and indices passed to them.
 * counter_possible_estimate calls them twice with the arrays swapped, so it can show damage in
 * both directions. terrain_multiplier, defense_multiplier and conjunction_damage read shared
 * battle fields (selected_Beast_Number, target, the row and column arrays, stats, enemystats,
 * boxes_element), so those fields must be set before any of them is called.
 */
using UnityEngine;

public partial class BattleManager : MonoBehaviour {

	/// <summary>
	/// Returns the physical damage that striker row numStriker would deal to defender row
	/// numTarget, rounded to two decimals. The order is: type matchup first, then the defender's
	/// defense factor, then a fixed 0.8 cut. Nothing is random, so the same stats always give the
	/// same number.
	/// </summary>
	float physical_damage_estimate(float[][] striker, float[][] defender, int numStriker, int numTarget)
	{
		// Raw column 0 of the striker row is the base physical value that the later steps scale.
		float x = striker [numStriker] [0];
		// Type matchup over PLAYER_TYPE codes 1 to 3: 2 beats 1, 3 beats 2 and 1 beats 3. The
		// winner's damage is doubled and the loser's is halved. Matching types and any pair
		// involving a code outside 1 to 3 leave x unchanged. Example: a type 1 attacker with base
		// 50 against a type 3 defender gives 100.
		switch ((int)striker [numStriker] [(int)Stats.PLAYER_TYPE]) {
		case 1:
			if (defender [numTarget] [(int)Stats.PLAYER_TYPE] == 2f) {
				x /= 2f;
			}
			else if (defender [numTarget] [(int)Stats.PLAYER_TYPE] == 3f) {
				x *= 2f;	
			}
			break;
		case 2:
			if (defender [numTarget] [(int)Stats.PLAYER_TYPE] == 1f) {
				x *= 2f;
			} 
			else if (defender [numTarget] [(int)Stats.PLAYER_TYPE] == 3f) {
				x /= 2f;	
			}
			break;
		case 3:
			if (defender [numTarget] [(int)Stats.PLAYER_TYPE] == 1f) {
				x /= 2f;
			} 
			else if (defender [numTarget] [(int)Stats.PLAYER_TYPE] == 2f) {
				x *= 2f;	
			}
			break;
		default:
			break;
		}
		// Defense factor: raw column 1 of the defender divided by ten times its LEVEL, subtracted
		// from 1. Example: defense 20 at level 4 gives 1 - 20/40 = 0.5. Defense above level*10
		// makes y negative, so the estimate turns negative. Level 0 makes the float division give
		// infinity or NaN rather than throw.
		float y = 1 - defender [numTarget] [1] / (defender [numTarget] [(int)Stats.LEVEL] * 10);
				x *= y;
				// Continuing the example, 100 * 0.5 = 50, then * 0.8 = 40.
				x *= 0.8f;
				// Mathf.Round works on whole numbers, so scaling by 100 before and dividing after
				// keeps two decimals. Example: 12.345 becomes 1234.5, which Mathf.Round sends to
				// the even neighbour 1234, giving 12.34.
				x = Mathf.Round (x * 100) / 100;
		return x;
	}
	
	/// <summary>
	/// Elemental counterpart of physical_damage_estimate. It uses raw columns 2 and 3 for attack
	/// and defense and the ELEMENT_TYPE matchup table in place of the type triangle. The defense
	/// factor, the 0.8 cut and the two-decimal rounding are the same.
	/// </summary>
	float elemental_damage_estimate(float[][] striker, float[][] defender, int numStriker, int numTarget)
	{
		// Raw column 2 is the base elemental value.
		float x = striker [numStriker] [2];
		// The outer switch picks the attacker element (1 to 7) and the inner switch the defender
		// element. Each listed pair either halves or doubles x, and any pair not listed keeps x as
		// is. Example: attacker element 1 against defender element 2 with base 30 gives 60.
		// Against element 5 it stays 30, because case 1 has no entry for 5.
		switch ((int)striker [numStriker] [(int)Stats.ELEMENT_TYPE]) {
		case 1:
			// For element 1, its own element and elements 3 and 4 halve the value, while elements
			// 2, 6 and 7 double it.
			switch ((int)defender [numTarget] [(int)Stats.ELEMENT_TYPE]) {
			case 1:
				x *= 0.5f;
				break;
			case 2:
				x *= 2f;
				break;
			case 3:
				x *= 0.5f;
				break;
			case 4:
				x *= 0.5f;
				break;
			case 6:
				x *= 2f;
				break;
			case 7:
				x *= 2f;
				break;
			default:
				break;
			}
			break;
		case 2:
			switch ((int)defender [numTarget] [(int)Stats.ELEMENT_TYPE]) {
			case 1:
				x *= 0.5f;
				break;
			case 2:
				x *= 0.5f;
				break;
			case 3:
				x *= 2f;
				break;
			case 5:
				x *= 2f;
				break;
			case 6:
				x *= 0.5f;
				break;
			case 7:
				x *= 0.5f;
				break;
			default:
				break;
			}
			break;
		case 3:
			switch ((int)defender [numTarget] [(int)Stats.ELEMENT_TYPE]) {
			case 1:
				x *= 2f;
				break;
			case 2:
				x *= 0.5f;
				break;
			case 3:
				x *= 0.5f;
				break;
			case 4:
				x *= 2f;
				break;
			case 5:
				x *= 0.5f;
				break;
			default:
				break;
			}
			break;
		case 4:
			switch ((int)defender [numTarget] [(int)Stats.ELEMENT_TYPE]) {
			case 1:
				x *= 2f;
				break;
			case 3:
				x *= 0.5f;
				break;
			case 4:
				x *= 0.5f;
				break;
			case 5:
				x *= 2f;
				break;
			case 6:
				x *= 0.5f;
				break;
			default:
				break;
			}
			break;
		case 5:
			switch ((int)defender [numTarget] [(int)Stats.ELEMENT_TYPE]) {
			case 2:
				x *= 0.5f;
				break;
			case 3:
				x *= 2f;
				break;
			case 4:
				x *= 0.5f;
				break;
			case 5:
				x *= 0.5f;
				break;
			case 6:
				x *= 2f;
				break;
			default:
				break;
			}
			break;
		case 6:
			switch ((int)defender [numTarget] [(int)Stats.ELEMENT_TYPE]) {
			case 1:
				x *= 0.5f;
				break;
			case 2:
				x *= 2f;
				break;
			case 4:
				x *= 2f;
				break;
			case 5:
				x *= 0.5f;
				break;
			case 6:
				x *= 0.5f;
				break;
			default:
				break;
			}
			break;
		case 7:
			// Element 7 has only three entries: elements 1 and 7 halve and element 2 doubles, so
			// elements 3 to 6 are neutral.
			switch ((int)defender [numTarget] [(int)Stats.ELEMENT_TYPE]) {
			case 1:
				x *= 0.5f;
				break;
			case 2:
				x *= 2f;
				break;
			case 7:
				x *= 0.5f;
				break;
			default:
				break;
			}
			break;
		default:
			break;
		}
		// Elemental defense comes from raw column 3 and is scaled by the same LEVEL * 10 divisor
		// as physical defense. Example: defense 15 at level 5 gives y = 0.7.
		float y = 1 - defender [numTarget] [3] / (defender [numTarget] [(int)Stats.LEVEL] * 10);
				x *= y;
				x *= 0.8f;
				x = Mathf.Round (x * 100) / 100;
		return x;
	}

	/// <summary>
	/// Builds the text for the attack preview. Each line reads "Physical: a / b", where a is the
	/// damage the selected beast deals and b is the damage the other side returns, or *** if the
	/// other side cannot reach back. The reach rule depends on the range code of the side being
	/// struck (1 to 4), compared against the row and column distance between the two beasts. Any
	/// other code gives an empty string.
	/// </summary>
	string counter_possible_estimate(int t)
	{
		// When t is 1, selected_Beast_Number indexes the team side (teamColumn, teamRow, stats)
		// and target indexes the enemy side (enemyColumn, enemyRow, enemystats).
		if (t == 1) { //checking if an enemy can attack you
			// The enemy's range code from team2 decides whether it can answer from its current
			// cell.
			switch (team2 [target]) { //******************************************counters
			case 1:
				// Because && binds tighter than ||, this reads as: within one column on the same
				// row, or within one row on the same column. That is the four orthogonal
				// neighbours or the same cell, with no diagonals. Example: the selected beast at
				// (3,3) and the target at (4,3) match, but (4,4) does not.
				if (((enemyColumn [target] == teamColumn [selected_Beast_Number]) || (enemyColumn [target] == teamColumn [selected_Beast_Number] + 1) || (enemyColumn [target] == teamColumn [selected_Beast_Number] - 1)) && (enemyRow [target] == teamRow [selected_Beast_Number]) || ((enemyRow [target] == teamRow [selected_Beast_Number]) || (enemyRow [target] == teamRow [selected_Beast_Number] + 1) || (enemyRow [target] == teamRow [selected_Beast_Number] - 1)) && (enemyColumn [target] == teamColumn [selected_Beast_Number])) { 
					// A beast whose team code is PERSON gets only the physical line, with a
					// trailing newline in place of the elemental line.
					if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
						return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + physical_damage_estimate (enemystats, stats, target, selected_Beast_Number) + "\n");
					}
					// The second number of each pair swaps the arrays and indices, so it is the
					// target's damage back onto the selected beast.
					return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + physical_damage_estimate (enemystats, stats, target, selected_Beast_Number) + "\n       Elemental: " + elemental_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + elemental_damage_estimate (enemystats, stats, target, selected_Beast_Number));
				} else {
						// Out of reach: the outgoing damage is still shown, and *** stands in for
						// the counter.
						if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
							return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***\n");
						}
						return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***\n       Elemental: " + elemental_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***");
				}
			case 2:
				// Range code 2, first test: no more than two columns apart and no more than two
				// rows apart, a 5x5 square centred on the selected beast.
				if (((enemyColumn [target] == teamColumn [selected_Beast_Number]) || (enemyColumn [target] <= teamColumn [selected_Beast_Number] + 2) && (enemyColumn [target] >= teamColumn [selected_Beast_Number] - 2)) && ((enemyRow [target] == teamRow [selected_Beast_Number]) || (enemyRow [target] <= teamRow [selected_Beast_Number] + 2) && (enemyRow [target] >= teamRow [selected_Beast_Number] - 2))) {
					// Range code 2, second test: cells within one step in both directions,
					// diagonals included, are taken out. The counter is shown only on the outer
					// ring at distance exactly two. Example: an offset of (2,1) shows a counter,
					// while (1,1) and (0,0) show ***.
					if (!(((enemyColumn [target] == teamColumn [selected_Beast_Number]) || (enemyColumn [target] == teamColumn [selected_Beast_Number] + 1) || (enemyColumn [target] == teamColumn [selected_Beast_Number] - 1)) && ((enemyRow [target] == teamRow [selected_Beast_Number]) || (enemyRow [target] == teamRow [selected_Beast_Number] + 1) || (enemyRow [target] == teamRow [selected_Beast_Number] - 1)))) {
							if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
								return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + physical_damage_estimate (enemystats, stats, target, selected_Beast_Number) + "\n");
							}
							return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + physical_damage_estimate (enemystats, stats, target, selected_Beast_Number) + "\n       Elemental: " + elemental_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + elemental_damage_estimate (enemystats, stats, target, selected_Beast_Number));
					} else {
							if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
								return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***\n");
							}
							return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***\n       Elemental: " + elemental_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***");
					}
				} else {
						if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
							return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***\n");
						}
						return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***\n       Elemental: " + elemental_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***");
				}
			case 3: 
				// Range code 3, first test: any of the eight surrounding cells (or the same cell)
				// allows a counter.
				if (((enemyColumn [target] == teamColumn [selected_Beast_Number]) || (enemyColumn [target] == teamColumn [selected_Beast_Number] + 1) || (enemyColumn [target] == teamColumn [selected_Beast_Number] - 1)) && ((enemyRow [target] == teamRow [selected_Beast_Number]) || (enemyRow [target] == teamRow [selected_Beast_Number] + 1) || (enemyRow [target] == teamRow [selected_Beast_Number] - 1))) {
					if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
						return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + physical_damage_estimate (enemystats, stats, target, selected_Beast_Number) + "\n");
					}
					return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + physical_damage_estimate (enemystats, stats, target, selected_Beast_Number) + "\n       Elemental: " + elemental_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + elemental_damage_estimate (enemystats, stats, target, selected_Beast_Number));
				} else if (((enemyColumn [target] == teamColumn [selected_Beast_Number]) || (enemyColumn [target] == teamColumn [selected_Beast_Number] + 2) || (enemyColumn [target] == teamColumn [selected_Beast_Number] - 2)) && (enemyRow [target] == teamRow [selected_Beast_Number]) || ((enemyRow [target] == teamRow [selected_Beast_Number]) || (enemyRow [target] == teamRow [selected_Beast_Number] + 2) || (enemyRow [target] == teamRow [selected_Beast_Number] - 2)) && (enemyColumn [target] == teamColumn [selected_Beast_Number])) {
						if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
							return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + physical_damage_estimate (enemystats, stats, target, selected_Beast_Number) + "\n");
						}
						return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + physical_damage_estimate (enemystats, stats, target, selected_Beast_Number) + "\n       Elemental: " + elemental_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + elemental_damage_estimate (enemystats, stats, target, selected_Beast_Number));
				} else {
					if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
						return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***\n");
					}
					return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***\n       Elemental: " + elemental_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***");
				}
			case 4:
				// Range code 4 uses the same orthogonal one-step reach as code 1.
				if (((enemyColumn [target] == teamColumn [selected_Beast_Number]) || (enemyColumn [target] == teamColumn [selected_Beast_Number] + 1) || (enemyColumn [target] == teamColumn [selected_Beast_Number] - 1)) && (enemyRow [target] == teamRow [selected_Beast_Number]) || ((enemyRow [target] == teamRow [selected_Beast_Number]) || (enemyRow [target] == teamRow [selected_Beast_Number] + 1) || (enemyRow [target] == teamRow [selected_Beast_Number] - 1)) && (enemyColumn [target] == teamColumn [selected_Beast_Number])) {
						if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
							return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + physical_damage_estimate (enemystats, stats, target, selected_Beast_Number) + "\n");
						}
						return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + physical_damage_estimate (enemystats, stats, target, selected_Beast_Number) + "\n       Elemental: " + elemental_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / " + physical_damage_estimate (enemystats, stats, target, selected_Beast_Number));
				} else {
					if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
						return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***\n");
					}
					return ("       Physical: " + physical_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***\n       Elemental: " + elemental_damage_estimate (stats, enemystats, selected_Beast_Number, target) + " / ***");
				}
			// A range code outside 1 to 4 leaves the switch and falls through to the empty string
			// at the end.
			default:
				break;
			}
		} else {  //checking if you can attack the target
				
				// When t is not 1, the roles swap. selected_Beast_Number now indexes enemyColumn,
				// enemyRow and enemystats, while target indexes the team arrays, and the range
				// code is read from team[target].
				switch (team [target]) { //*********************************strikes
				case 1:
						// Same orthogonal one-step test as code 1 above, measured from the
						// enemy-side selected beast to the team-side target.
						if (((enemyColumn [selected_Beast_Number] == teamColumn [target]) || (enemyColumn [selected_Beast_Number] == teamColumn [target] + 1) || (enemyColumn [selected_Beast_Number] == teamColumn [target] - 1)) && (enemyRow [selected_Beast_Number] == teamRow [target]) || ((enemyRow [selected_Beast_Number] == teamRow [target]) || (enemyRow [selected_Beast_Number] == teamRow [target] + 1) || (enemyRow [selected_Beast_Number] == teamRow [target] - 1)) && (enemyColumn [selected_Beast_Number] == teamColumn [target])) {
								if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
									// On this path the PERSON result has no trailing newline,
									// unlike the "***" variant below it.
									return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + physical_damage_estimate (stats, enemystats, target, selected_Beast_Number));
								}
								return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + physical_damage_estimate (stats, enemystats, target, selected_Beast_Number) + "\n       Elemental: " + elemental_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + elemental_damage_estimate (stats, enemystats, target, selected_Beast_Number));
						}else {
							if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
								return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***\n");
							}
								return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***\n       Elemental: " + elemental_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***");
						}
				case 2:
						// Range code 2 from this side: inside the two-step square. The next test
						// then excludes the inner 3x3 block, as in the counter branch.
						if (((enemyColumn [selected_Beast_Number] == teamColumn [target]) || (enemyColumn [selected_Beast_Number] <= teamColumn [target] + 2) && (enemyColumn [selected_Beast_Number] >= teamColumn [target] - 2)) && ((enemyRow [selected_Beast_Number] == teamRow [target]) || (enemyRow [selected_Beast_Number] <= teamRow [target] + 2) && (enemyRow [selected_Beast_Number] >= teamRow [target] - 2))) {
								if (!(((enemyColumn [selected_Beast_Number] == teamColumn [target]) || (enemyColumn [selected_Beast_Number] == teamColumn [target] + 1) || (enemyColumn [selected_Beast_Number] == teamColumn [target] - 1)) && ((enemyRow [selected_Beast_Number] == teamRow [target]) || (enemyRow [selected_Beast_Number] == teamRow [target] + 1) || (enemyRow [selected_Beast_Number] == teamRow [target] - 1)))) {
										if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
											return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + physical_damage_estimate (stats, enemystats, target, selected_Beast_Number));
										}
										return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + physical_damage_estimate (stats, enemystats, target, selected_Beast_Number) + "\n       Elemental: " + elemental_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + elemental_damage_estimate (stats, enemystats, target, selected_Beast_Number));
								} else {
									if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
										return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***\n");
									}
										return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***\n       Elemental: " + elemental_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***");
								}
						}else {
							if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
								return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***\n");
							}
								return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***\n       Elemental: " + elemental_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***");
						}
				case 3: 
						// Range code 3: the eight neighbours first, then the straight two-step
						// cells in the else-if below.
						if (((teamColumn [target] == enemyColumn [selected_Beast_Number]) || (teamColumn [target] == enemyColumn [selected_Beast_Number] + 1) || (teamColumn [target] == enemyColumn [selected_Beast_Number] - 1)) && ((teamRow [target] == enemyRow [selected_Beast_Number]) || (teamRow [target] == enemyRow [selected_Beast_Number] + 1) || (teamRow [target] == enemyRow [selected_Beast_Number] - 1))) {
								if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
									return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + physical_damage_estimate (stats, enemystats, target, selected_Beast_Number));
								}
								return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + physical_damage_estimate (stats, enemystats, target, selected_Beast_Number) + "\n       Elemental: " + elemental_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + elemental_damage_estimate (stats, enemystats, target, selected_Beast_Number));
						} else if (((enemyColumn [selected_Beast_Number] == teamColumn [target]) || (enemyColumn [selected_Beast_Number] == teamColumn [target] + 2) || (enemyColumn [selected_Beast_Number] == teamColumn [target] - 2)) && (enemyRow [selected_Beast_Number] == teamRow [target]) || ((enemyRow [selected_Beast_Number] == teamRow [target]) || (enemyRow [selected_Beast_Number] == teamRow [target] + 2) || (enemyRow [selected_Beast_Number] == teamRow [target] - 2)) && (enemyColumn [selected_Beast_Number] == teamColumn [target])) {
									if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
										return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + physical_damage_estimate (stats, enemystats, target, selected_Beast_Number));
									}
									return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + physical_damage_estimate (stats, enemystats, target, selected_Beast_Number) + "\n       Elemental: " + elemental_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + elemental_damage_estimate (stats, enemystats, target, selected_Beast_Number));
						} else {
							if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
								return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***\n");
							}
								return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***\n       Elemental: " + elemental_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***");
						}
				case 4:
						// Range code 4 again mirrors code 1's orthogonal one-step reach.
						if (((enemyColumn [selected_Beast_Number] == teamColumn [target]) || (enemyColumn [selected_Beast_Number] == teamColumn [target] + 1) || (enemyColumn [selected_Beast_Number] == teamColumn [target] - 1)) && (enemyRow [selected_Beast_Number] == teamRow [target]) || ((enemyRow [selected_Beast_Number] == teamRow [target]) || (enemyRow [selected_Beast_Number] == teamRow [target] + 1) || (enemyRow [selected_Beast_Number] == teamRow [target] - 1)) && (enemyColumn [selected_Beast_Number] == teamColumn [target])) {
								if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
									return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + physical_damage_estimate (stats, enemystats, target, selected_Beast_Number));
								}
								return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + physical_damage_estimate (stats, enemystats, target, selected_Beast_Number) + "\n       Elemental: " + elemental_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / " + physical_damage_estimate (stats, enemystats, target, selected_Beast_Number));
						} else {
							if (team [selected_Beast_Number] == (int)PlayerType.PERSON) {
								return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***\n");
							}
								return ("       Physical: " + physical_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***\n       Elemental: " + elemental_damage_estimate (enemystats, stats, selected_Beast_Number, target) + " / ***");
						}
				default:
						break;
				}
		}
		// Reached only when the switched range code matched none of cases 1 to 4.
		return string.Empty;
	}	
				
	/// <summary>
	/// Doubles x in place when the selected beast stands on a tile whose simplified element equals
	/// its own ELEMENT_TYPE. Otherwise x is left untouched. Example: an attack of 40 on a matching
	/// tile becomes 80.
	/// </summary>
	void terrain_multiplier(ref float x, int team)
	{
		int column;
		int row;
		int element;
		// team 1 reads the team-side arrays and stats. Any other value reads the enemy-side arrays
		// and enemystats with the same selected_Beast_Number index.
		if (team == 1) {
			column = teamColumn [selected_Beast_Number];
			row = teamRow [selected_Beast_Number];
			element = (int)stats [selected_Beast_Number] [(int)Stats.ELEMENT_TYPE];
		} else {
			column = enemyColumn [selected_Beast_Number];
			row = enemyRow [selected_Beast_Number];
			element = (int)enemystats [selected_Beast_Number] [(int)Stats.ELEMENT_TYPE];
		}
		// boxes_element is indexed as column then row, so column and row must lie inside the grid.
		// Out-of-range positions throw.
		int tileElement = simplify_element (boxes_element [column] [row]);
		// The tile value goes through simplify_element before the comparison, so the raw
		// boxes_element code is not compared directly with the stat.
		if (tileElement == element) {
			x = x * 2;
		}
	}

	/// <summary>
	/// Defender counterpart of terrain_multiplier. It looks up target instead of
	/// selected_Beast_Number and halves x when the target's tile matches its element. Example: 40
	/// becomes 20.
	/// </summary>
	void defense_multiplier(ref float x, int team)
	{
		int column;
		int row;
		int element;
		// As in terrain_multiplier, team 1 means the team-side arrays and any other value means
		// the enemy side.
		if (team == 1) {
			column = teamColumn [target];
			row = teamRow [target];
			element = (int)stats [target] [(int)Stats.ELEMENT_TYPE];
		} else {
			column = enemyColumn [target];
			row = enemyRow [target];
			element = (int)enemystats [target] [(int)Stats.ELEMENT_TYPE];
		}
		// Indexes boxes_element by column then row, so target's position must lie inside the grid
		// or the lookup throws.
		int tileElement = simplify_element (boxes_element [column] [row]);
		if (tileElement == element) {
			x = x / 2;
		}
	}
	/// <summary>
	/// Damage of a combined attack: the selected beast (row selected_Beast_Number) and a partner
	/// (row friend) both come from the striker array, against defender row target. A multiplier is
	/// picked from the pair of elements and the defender's element, then applied to the selected
	/// beast's elemental attack, the defense factor and a random roll. Unlike the estimates, it has
	/// no 0.8 cut and no rounding.
	/// </summary>
	float conjunction_damage(float[][] striker, float[][] defender, int friend)
	{
		// Starts at 1, so any element pairing or defender element with no table entry leaves the
		// damage unscaled.
		float x = 1;
		// The first key is the selected beast's element. Elements 1 to 4 each accept two partner
		// elements, and elements 5 to 7 accept three. A partner with any other element gives no
		// bonus.
		switch ((int)striker [selected_Beast_Number] [(int)Stats.ELEMENT_TYPE]) { //element conjunction chart
		case 1:
				// The same element paired with itself uses the strongest table. Entries range from
				// 0.625 to 4, and no value lies between those two extremes.
				if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 1) {
						switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
						case 1:
								x = 0.625f;
								break;
						case 2:
								// Example: elements 1 and 1 against a defender of element 2 set x
								// to 4.
								x = 4;
								break;
						case 3:
								x = 0.625f;
								break;
						case 4:
								x = 0.625f;
								break;
						case 5:
								x = 1.5f;
								break;
						case 6:
								x = 4;
								break;
						case 7:
								x = 4;
								break;
						default:
								break;
						}
				} else if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 5) {
						switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
						case 1:
								x = 0.75f;
								break;
						case 2:
								x = 2.5f;
								break;
						case 3:
								x = 1;
								break;
						case 4:
								x = 0.625f;
								break;
						case 5:
								x = 1.25f;
								break;
						case 6:
								x = 4;
								break;
						case 7:
								x = 3;
								break;
						default:
								break;
						}
				}
				break;
		case 2:
				if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 2) {
						switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
						case 1:
								x = 0.625f;
								break;
						case 2:
								x = 0.625f;
								break;
						case 3:
								x = 4;
								break;
						case 4:
								x = 1.5f;
								break;
						case 5:
								x = 4;
								break;
						case 6:
								x = 0.625f;
								break;
						case 7:
								x = 0.625f;
								break;
						default:
								break;
						}
				} else if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 4) {
						switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
						case 1:
								x = 1;
								break;
						case 2:
								x = 0.75f;
								break;
						case 3:
								x = 2.5f;
								break;
						case 4:
								x = 1.25f;
								break;
						case 5:
								x = 4;
								break;
						case 6:
								x = 0.625f;
								break;
						case 7:
								x = 0.75f;
								break;
						default:
								break;
						}
				}
				break;
		case 3:
				if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 3) {
				switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
				case 1:
					x = 4;
					break;
				case 2:
					x = 0.625f;
					break;
				case 3:
					x = 0.625f;
					break;
				case 4:
					x = 4;
					break;
				case 5:
					x = 0.625f;
					break;
				case 6:
					x = 1.5f;
					break;
				case 7:
					x = 1.5f;
					break;
				default:
					break;
				}
				} else if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 6) {
				switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
				case 1:
					x = 2.5f;
					break;
				case 2:
					x = 1;
					break;
				case 3:
					x = 0.75f;
					break;
				case 4:
					x = 4;
					break;
				case 5:
					x = 0.625f;
					break;
				case 6:
					x = 1.25f;
					break;
				case 7:
					x = 1.5f;
					break;
				default:
					break;
				}
				}
				break;
		case 4:
				if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 4) {
				switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
				case 1:
					x = 4;
					break;
				case 2:
					x = 1.5f;
					break;
				case 3:
					x = 0.625f;
					break;
				case 4:
					x = 0.625f;
					break;
				case 5:
					x = 4;
					break;
				case 6:
					x = 0.625f;
					break;
				case 7:
					x = 1.5f;
					break;
				default:
					break;
				}
				}  else if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 2) {
			switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
			case 1:
				x = 2.5f;
				break;
			case 2:
				x = 1.25f;
				break;
			case 3:
				x = 1;
				break;
			case 4:
				x = 0.75f;
				break;
			case 5:
				x = 4;
				break;
			case 6:
				x = 0.625f;
				break;
			case 7:
				x = 1.25f;
				break;
			default:
				break;
			}
			}
				break;
		case 5:
				 if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 5) {
			switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
			case 1:
				x = 1.5f;
				break;
			case 2:
				x = 0.625f;
				break;
			case 3:
				x = 4;
				break;
			case 4:
				x = 0.625f;
				break;
			case 5:
				x = 0.625f;
				break;
			case 6:
				x = 4;
				break;
			case 7:
				x = 1.5f;
				break;
			default:
				break;
			}
				 } else if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 1) {
			switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
			case 1:
				x = 1.25f;
				break;
			case 2:
				x = 1;
				break;
			case 3:
				x = 2.5f;
				break;
			case 4:
				x = 0.625f;
				break;
			case 5:
				x = 0.75f;
				break;
			case 6:
				x = 4;
				break;
			case 7:
				x = 2;
				break;
			default:
				break;
			}
			} else if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 7) {
				switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
				case 1:
					x = 1.25f;
					break;
				case 2:
					x = 1;
					break;
				case 3:
					x = 3;
					break;
				case 4:
					x = 0.75f;
					break;
				case 5:
					x = 0.75f;
					break;
				case 6:
					x = 3;
					break;
				case 7:
					x = 1.25f;
					break;
				default:
					break;
				}
			}
				break;
		case 6:
				if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 6) {
			switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
			case 1:
					x = 0.625f;
				break;
			case 2:
					x = 4;
				break;
			case 3:
					x = 1.5f;
				break;
			case 4:
					x = 4;
				break;
			case 5:
					x = 0.625f;
				break;
			case 6:
					x = 0.625f;
				break;
			case 7:
					x = 1.5f;
				break;
			default:
				break;
			}
				} else if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 3) {
				switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
				case 1:
					x = 1;
					break;
				case 2:
					x = 2.5f;
					break;
				case 3:
					x = 1.25f;
					break;
				case 4:
					x = 4;
					break;
				case 5:
					x = 0.625f;
					break;
				case 6:
					x = 0.75f;
					break;
				case 7:
					x = 1.5f;
					break;
				default:
					break;
				}
				} else if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 7) {
				switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
				case 1:
					x = 0.625f;
					break;
				case 2:
					x = 4;
					break;
				case 3:
					x = 1.5f;
					break;
				case 4:
					x = 3;
					break;
				case 5:
					x = 0.75f;
					break;
				case 6:
					x = 0.75f;
					break;
				case 7:
					x = 1.25f;
					break;
				default:
					break;
				}
				}
				break;
			case 7:
			// Element 7 with itself is mostly 1.5, falling to 0.625 against elements 1 and 7 and
			// rising to 4 against element 2.
			if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 7) {
				switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
				case 1:
					x = 0.625f;
					break;
				case 2:
					x = 4;
					break;
				case 3:
					x = 1.5f;
					break;
				case 4:
					x = 1.5f;
					break;
				case 5:
					x = 1.5f;
					break;
				case 6:
					x = 1.5f;
					break;
				case 7:
					x = 0.625f;
					break;
				default:
					break;
				}
			} 
			else if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 5) {
				switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
				case 1:
					x = 0.75f;
					break;
				case 2:
					x = 2.5f;
					break;
				case 3:
					x = 2;
					break;
				case 4:
					x = 1.25f;
					break;
				case 5:
					x = 1.25f;
					break;
				case 6:
					x = 2;
					break;
				case 7:
					x = 0.75f;
					break;
				default:
					break;
				}
			}
			else if (striker [friend] [(int)Stats.ELEMENT_TYPE] == 6) {
				switch ((int)defender [target] [(int)Stats.ELEMENT_TYPE]) {
				case 1:
					x = 0.625f;
					break;
				case 2:
					x = 4;
					break;
				case 3:
					x = 2;
					break;
				case 4:
					x = 2;
					break;
				case 5:
					x = 1.25f;
					break;
				case 6:
					x = 1.25f;
					break;
				case 7:
					x = 0.75f;
					break;
				default:
					break;
			}
			}
			break;
		}
		// Raw column 2 is the selected beast's elemental attack. The partner's attack value is not
		// added here, because the partner only chooses which table applies.
		x *= striker [selected_Beast_Number] [2];
		// The same defense factor as the estimates: raw column 3 over LEVEL * 10, taken from the
		// target's row in defender.
		float y = 1 - defender [target] [3] / (defender [target] [(int)Stats.LEVEL] * 10);
		x *= y;
		// Unity's float Random.Range includes both ends, so the result lies between 0.6 and 1
		// times the scaled value. Example: x = 4, attack 30 and y = 0.8 give 96, so the final
		// value falls between 57.6 and 96.
		x *= Random.Range (0.6f, 1f);
		// This result is not rounded and changes from call to call because of the roll, so two
		// calls with the same state can return different damage.
		return x;
	}
}
