/*
 * Draws attack ranges on a 10x10 grid of box objects and routes touches on those boxes during a
 * two-sided turn-based battle. Each range painter visits all 100 cells and reads the selected
 * beast's position from selected_Beast_Number and the team or enemy row and column arrays. For
 * every cell it sends changeColour to the box and writes 2 (in range) or 0 (cleared) into
 * boxes_el. whenTouch and whenEnemyTouch turn a touched box into an attack, a move or a terrain
 * attack, depending on the turn flags and terrain_attack. cancel_movement undoes a move and sends
 * the restored position to the other client by RPC. conjunction_initialize_buttons builds one
 * button per beast from stats and enemystats under a panel that it leaves hidden.
 */
using UnityEngine;

public partial class BattleManager : MonoBehaviour {

	/// <summary>
	/// Paints the 3x3 block centred on the selected beast, its own cell included, as attack range.
	/// i is the column and j the row index into boxes. A cell is in range when the beast's column
	/// and row each differ from i and j by at most 1. For a beast at column 0, row 5, that is
	/// columns 0-1 and rows 4-6, since the grid edge clips the block. isTeam1 decides whose beast
	/// is the attacker and whose pieces are checked as occupants.
	/// </summary>
	private void colossus_standard_attack(bool isTeam1){
		if(isTeam1){
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					if(teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i+1 || teamColumn[selected_Beast_Number] == i-1 ){
						if(teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j+1 || teamRow[selected_Beast_Number] == j-1 ){
							bool attackable = true;
							int which = -1;
							// Looks for an opposing piece standing on this cell. If several match,
							// the last index wins; which stays -1 when none does.
							for(int W = 0; W < numEn; W++){
								if(enemyRow[W] == j && enemyColumn[W] == i){
									print("I'm attackingyay");
									attackable = false;
									which = W;
								}
							}
							// && binds tighter than ||, so this reads attackable || (!attackable
							// && active). An empty cell or a cell with a visible enemy turns red,
							// and enemies[-1] is never read because an empty cell short-circuits.
							// A cell holding an inactive enemy is neither painted nor blanked, so
							// it keeps its earlier colour and boxes_el value.
							if(attackable || !attackable && enemies[which].activeSelf){
								boxes[i][j].SendMessage("changeColour", "Red");
								// 2 marks the cell as inside attack range in boxes_el; the
								// blanking path below writes 0.
								boxes_el[i][j] = 2;
							}
							// Skips the blanking below, so only cells outside the 3x3 block are
							// cleared.
							continue;
						}
					}
					boxes[i][j].SendMessage("changeColour","Blank");
					boxes_el[i][j] = 0;
				}
			}
		}
		else{
			// Mirror of the branch above: the enemy arrays give the attacker's position, and
			// teamRow/teamColumn over numWB are checked as occupants.
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					if(enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i+1 || enemyColumn[selected_Beast_Number] == i-1 ){
						if(enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j+1 || enemyRow[selected_Beast_Number] == j-1 ){
							bool attackable = true;
							int which = -1;
							for(int W = 0; W < numWB; W++){
								if(teamRow[W] == j && teamColumn[W] == i){
									attackable = false;
									which = W;
								}
							}
							// Both arms here paint the cell red, so on this side a cell holding an
							// inactive piece is marked too, unlike the isTeam1 branch.
							if(attackable || !attackable && weebeasts[which].activeSelf){
								boxes[i][j].SendMessage("changeColour", "Red");
								boxes_el[i][j] = 2;
								
							}
							else{
								boxes[i][j].SendMessage("changeColour", "Red");
								boxes_el[i][j] = 2;
							}
							continue;
						}
					}
					boxes[i][j].SendMessage("changeColour","Blank");
					boxes_el[i][j] = 0;
				}
			}
		}
	}
	/// <summary>
	/// Uses the same 3x3 range as colossus_standard_attack, and the isTeam1 side matches it step
	/// for step. On the other side, a cell holding an inactive piece only logs its coordinates and
	/// keeps its earlier state.
	/// </summary>
	private void limit_colossus_attack(bool isTeam1){
		if(isTeam1){
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					if(teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i+1 || teamColumn[selected_Beast_Number] == i-1 ){
						if(teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j+1 || teamRow[selected_Beast_Number] == j-1 ){
							bool attackable = true;
							int which = -1;
							for(int W = 0; W < numEn; W++){
								if(enemyRow[W] == j && enemyColumn[W] == i){
									attackable = false;
									which = W;
								}
							}
							if(attackable || !attackable && enemies[which].activeSelf){
								boxes[i][j].SendMessage("changeColour", "Red");
								boxes_el[i][j] = 2;
							}
							continue;
						}
					}
					boxes[i][j].SendMessage("changeColour","Blank");
					boxes_el[i][j] = 0;
				}
			}
		}
		else{
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					if(enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i+1 || enemyColumn[selected_Beast_Number] == i-1 ){
						if(enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j+1 || enemyRow[selected_Beast_Number] == j-1 ){
							bool attackable = true;
							int which = -1;
							for(int W = 0; W < numWB; W++){
								if(teamRow[W] == j && teamColumn[W] == i){
									attackable = false;
									which = W;
								}
							}
							if(attackable || !attackable && weebeasts[which].activeSelf){
								boxes[i][j].SendMessage("changeColour", "Red");
								boxes_el[i][j] = 2;
								
							}
							else{
								// String concatenation gives, for example, "Derp34" for column 3,
								// row 4. The cell itself is not touched.
								print ("Derp" + i + j);
							}
							continue;
						}
					}
					boxes[i][j].SendMessage("changeColour","Blank");
					boxes_el[i][j] = 0;
				}
			}
		}
	}
	/// <summary>
	/// Paints the ring of cells at Chebyshev distance exactly 2 from the selected beast. A 5x5
	/// square is accepted first, then its inner 3x3 is blanked again. For a beast at column 4, row
	/// 4, columns 2-6 and rows 2-6 pass, and columns 3-5 with rows 3-5 are cleared. That leaves 16
	/// red cells, or fewer where the grid edge clips.
	/// </summary>
	private void ranger_standard_attack(bool isTeam1){
		if(isTeam1){
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					// Equivalent to |column - i| <= 2 and |row - j| <= 2 for the selected beast.
					if(teamColumn[selected_Beast_Number] <= i+2 && teamRow[selected_Beast_Number] <= j+2 && teamColumn[selected_Beast_Number] >= i-2 && teamRow[selected_Beast_Number] >= j-2 ){	
						bool attackable = true;
						int which = -1;
						for(int W = 0; W < numEn; W++){
							if(enemyRow[W] == j && enemyColumn[W] == i){
								print("I am na acranger");
								attackable = false;
								which = W;
							}
						}
						// Same occupancy rule as the colossus: empty cells and cells with a
						// visible enemy turn red. A ring cell with a hidden enemy gets no message
						// at all and keeps its old state.
						if(attackable || !attackable && enemies[which].activeSelf){
							boxes[i][j].SendMessage("changeColour", "Red");
							boxes_el[i][j] = 2;
						}
						// Runs after the painting step, so cells next to the beast and its own
						// cell can get two messages, red then blank. They end blank with boxes_el
						// at 0, which removes the adjacent cells from the ranger's area.
						if(teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i+1 || teamColumn[selected_Beast_Number] == i-1 ){
							if(teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j+1 || teamRow[selected_Beast_Number] == j-1 ){
								boxes[i][j].SendMessage("changeColour", "Blank");
								boxes_el[i][j] = 0;
							}
						}
					}
					else{
						// Only cells outside the 5x5 square are cleared here.
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
				}
			}
		}
		else{
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					// Same ring test measured from the enemy's position, with weebeasts as the
					// occupants checked.
					if(enemyColumn[selected_Beast_Number] <= i+2 && enemyRow[selected_Beast_Number] <= j+2 && enemyColumn[selected_Beast_Number] >= i-2 && enemyRow[selected_Beast_Number] >= j-2 ){
						bool attackable = true;
						int which = -1;
						for(int W = 0; W < numWB; W++){
							if(teamRow[W] == j && teamColumn[W] == i){
								attackable = false;
								which = W;
							}
						}
						if(attackable || !attackable && weebeasts[which].activeSelf){
							boxes[i][j].SendMessage("changeColour", "Red");
							boxes_el[i][j] = 2;
						}
						if(enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i+1 || enemyColumn[selected_Beast_Number] == i-1 ){
							if(enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j+1 || enemyRow[selected_Beast_Number] == j-1 ){
								boxes[i][j].SendMessage("changeColour", "Blank");
								boxes_el[i][j] = 0;
							}
						}
					}
					else{
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
				}
			}
		}
	}
	/// <summary>
	/// Same range and occupancy rules as ranger_standard_attack on both sides: the ring at distance
	/// 2 stays red, and the inner 3x3 is cleared.
	/// </summary>
	private void limit_ranger_attack(bool isTeam1){
		if(isTeam1){
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					if(teamColumn[selected_Beast_Number] <= i+2 && teamRow[selected_Beast_Number] <= j+2 && teamColumn[selected_Beast_Number] >= i-2 && teamRow[selected_Beast_Number] >= j-2 ){	
						bool attackable = true;
						int which = -1;
						for(int W = 0; W < numEn; W++){
							if(enemyRow[W] == j && enemyColumn[W] == i){
								attackable = false;
								which = W;
							}
						}
						if(attackable || !attackable && enemies[which].activeSelf){
							boxes[i][j].SendMessage("changeColour", "Red");
							boxes_el[i][j] = 2;
						}
						if(teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i+1 || teamColumn[selected_Beast_Number] == i-1 ){
							if(teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j+1 || teamRow[selected_Beast_Number] == j-1 ){
								boxes[i][j].SendMessage("changeColour", "Blank");
								boxes_el[i][j] = 0;
							}
						}
					}
					else{
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
				}
			}
		}
		else{
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					if(enemyColumn[selected_Beast_Number] <= i+2 && enemyRow[selected_Beast_Number] <= j+2 && enemyColumn[selected_Beast_Number] >= i-2 && enemyRow[selected_Beast_Number] >= j-2 ){
						bool attackable = true;
						int which = -1;
						for(int W = 0; W < numWB; W++){
							if(teamRow[W] == j && teamColumn[W] == i){
								attackable = false;
								which = W;
							}
						}
						if(attackable || !attackable && weebeasts[which].activeSelf){
							boxes[i][j].SendMessage("changeColour", "Red");
							boxes_el[i][j] = 2;
						}
						if(enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i+1 || enemyColumn[selected_Beast_Number] == i-1 ){
							if(enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j+1 || enemyRow[selected_Beast_Number] == j-1 ){
								boxes[i][j].SendMessage("changeColour", "Blank");
								boxes_el[i][j] = 0;
							}
						}
					}
					else{
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
				}
			}
		}
	}
	/// <summary>
	/// Widens the ranger pattern to radius 3: a 7x7 square is tested and the inner 3x3 cleared, so
	/// cells at distance 2 or 3 stay red. For a beast at column 5, row 5, that is columns 2-8 and
	/// rows 2-8 minus columns 4-6 with rows 4-6, giving 49 - 9 = 40 cells.
	/// </summary>
	private void increase_ranger_attack(bool isTeam1){
		if(isTeam1){
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					// The bound 3 instead of 2 is the only change from ranger_standard_attack.
					if(teamColumn[selected_Beast_Number] <= i+3 && teamRow[selected_Beast_Number] <= j+3 && teamColumn[selected_Beast_Number] >= i-3 && teamRow[selected_Beast_Number] >= j-3 ){	
						bool attackable = true;
						int which = -1;
						for(int W = 0; W < numEn; W++){
							if(enemyRow[W] == j && enemyColumn[W] == i){
								attackable = false;
								which = W;
							}
						}
						if(attackable || !attackable && enemies[which].activeSelf){
							boxes[i][j].SendMessage("changeColour", "Red");
							boxes_el[i][j] = 2;
						}
						if(teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i+1 || teamColumn[selected_Beast_Number] == i-1 ){
							if(teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j+1 || teamRow[selected_Beast_Number] == j-1 ){
								boxes[i][j].SendMessage("changeColour", "Blank");
								boxes_el[i][j] = 0;
							}
						}
					}
					else{
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
				}
			}
		}
		else{
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					// Same 7x7 test measured from the enemy's position.
					if(enemyColumn[selected_Beast_Number] <= i+3 && enemyRow[selected_Beast_Number] <= j+3 && enemyColumn[selected_Beast_Number] >= i-3 && enemyRow[selected_Beast_Number] >= j-3 ){
						bool attackable = true;
						int which = -1;
						for(int W = 0; W < numWB; W++){
							if(teamRow[W] == j && teamColumn[W] == i){
								attackable = false;
								which = W;
							}
						}
						if(attackable || !attackable && weebeasts[which].activeSelf){
							boxes[i][j].SendMessage("changeColour", "Red");
							boxes_el[i][j] = 2;
						}
						if(enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i+1 || enemyColumn[selected_Beast_Number] == i-1 ){
							if(enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j+1 || enemyRow[selected_Beast_Number] == j-1 ){
								boxes[i][j].SendMessage("changeColour", "Blank");
								boxes_el[i][j] = 0;
							}
						}
					}
					else{
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
				}
			}
		}
	}
	/// <summary>
	/// Paints the 3x3 block around the selected beast plus the four cells two steps away in a
	/// straight line, 13 cells on an open board. A beast at column 4, row 4 also reaches (2,4),
	/// (6,4), (4,2) and (4,6), but not (2,2).
	/// </summary>
	private void vanguard_standard_attack(bool isTeam1){
		if(isTeam1){
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					if(teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i+1 || teamColumn[selected_Beast_Number] == i-1 ){
						if(teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j+1 || teamRow[selected_Beast_Number] == j-1 ){
							bool attackable = true;
							int which = -1;
							for(int W = 0; W < numEn; W++){
								if(enemyRow[W] == j && enemyColumn[W] == i){
									attackable = false;
									which = W;
								}
							}
							if(attackable || !attackable && enemies[which].activeSelf){
								boxes[i][j].SendMessage("changeColour", "Red");
								boxes_el[i][j] = 2;
							}
							continue;
						}
					}
					// Only cells outside the 3x3 block reach this test, because of the continue
					// above. The first half matches cells two columns away in the beast's row; the
					// second half matches cells two rows away in its column.
					if(((teamColumn[selected_Beast_Number] == i+2 || teamColumn[selected_Beast_Number] == i-2) && teamRow[selected_Beast_Number] == j) || ((teamRow[selected_Beast_Number] == j+2 || teamRow[selected_Beast_Number] == j-2) && teamColumn[selected_Beast_Number] == i )){
						bool attackable = true;
						int which = -1;
						for(int W = 0; W < numEn; W++){
							if(enemyRow[W] == j && enemyColumn[W] == i){
								attackable = false;
								which = W;
							}
						}
						// As in the inner block, a cell with a hidden enemy is left as it was
						// rather than blanked.
						if(attackable || !attackable && enemies[which].activeSelf){
							boxes[i][j].SendMessage("changeColour", "Red");
							boxes_el[i][j] = 2;
						}
					}
					else{
						// Everything outside the 13-cell shape is cleared.
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
				}
			}
		}
		else{
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					if(enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i+1 || enemyColumn[selected_Beast_Number] == i-1 ){
						if(enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j+1 || enemyRow[selected_Beast_Number] == j-1 ){
							bool attackable = true;
							int which = -1;
							for(int W = 0; W < numWB; W++){
								if(teamRow[W] == j && teamColumn[W] == i){
									attackable = false;
									which = W;
								}
							}
							if(attackable || !attackable && weebeasts[which].activeSelf){
								boxes[i][j].SendMessage("changeColour", "Red");
								boxes_el[i][j] = 2;
								
							}
							continue;
						}
					}
					// Same straight-line test measured from the enemy's position, checking
					// weebeasts as occupants.
					if(((enemyColumn[selected_Beast_Number] == i+2 || enemyColumn[selected_Beast_Number] == i-2) && enemyRow[selected_Beast_Number] == j) || ((enemyRow[selected_Beast_Number] == j+2 || enemyRow[selected_Beast_Number] == j-2) && enemyColumn[selected_Beast_Number] == i )){
						bool attackable = true;
						int which = -1;
						for(int W = 0; W < numWB; W++){
							if(teamRow[W] == j && teamColumn[W] == i){
								attackable = false;
								which = W;
							}
						}
						if(attackable || !attackable && weebeasts[which].activeSelf){
							boxes[i][j].SendMessage("changeColour", "Red");
							boxes_el[i][j] = 2;
						}
					}
					else{
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
				}
			}
		}
	}
	/// <summary>
	/// Same 13-cell shape and occupancy rules as vanguard_standard_attack, on both sides.
	/// </summary>
	private void limit_vanguard_attack(bool isTeam1){
		if(isTeam1){
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					if(teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i+1 || teamColumn[selected_Beast_Number] == i-1 ){
						if(teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j+1 || teamRow[selected_Beast_Number] == j-1 ){
							bool attackable = true;
							int which = -1;
							for(int W = 0; W < numEn; W++){
								if(enemyRow[W] == j && enemyColumn[W] == i){
									attackable = false;
									which = W;
								}
							}
							if(attackable || !attackable && enemies[which].activeSelf){
								boxes[i][j].SendMessage("changeColour", "Red");
								boxes_el[i][j] = 2;
							}
							continue;
						}
					}
					if(((teamColumn[selected_Beast_Number] == i+2 || teamColumn[selected_Beast_Number] == i-2) && teamRow[selected_Beast_Number] == j) || ((teamRow[selected_Beast_Number] == j+2 || teamRow[selected_Beast_Number] == j-2) && teamColumn[selected_Beast_Number] == i )){
						bool attackable = true;
						int which = -1;
						for(int W = 0; W < numEn; W++){
							if(enemyRow[W] == j && enemyColumn[W] == i){
								attackable = false;
								which = W;
							}
						}
						if(attackable || !attackable && enemies[which].activeSelf){
							boxes[i][j].SendMessage("changeColour", "Red");
							boxes_el[i][j] = 2;
						}
					}
					else{
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
				}
			}
		}
		else{
			for(int i = 0; i < 10; i++){
				for(int j = 0; j < 10 ;j++){
					if(enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i+1 || enemyColumn[selected_Beast_Number] == i-1 ){
						if(enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j+1 || enemyRow[selected_Beast_Number] == j-1 ){
							bool attackable = true;
							int which = -1;
							for(int W = 0; W < numWB; W++){
								if(teamRow[W] == j && teamColumn[W] == i){
									attackable = false;
									which = W;
								}
							}
							if(attackable || !attackable && weebeasts[which].activeSelf){
								boxes[i][j].SendMessage("changeColour", "Red");
								boxes_el[i][j] = 2;
								
							}
							continue;
						}
					}
					if(((enemyColumn[selected_Beast_Number] == i+2 || enemyColumn[selected_Beast_Number] == i-2) && enemyRow[selected_Beast_Number] == j) || ((enemyRow[selected_Beast_Number] == j+2 || enemyRow[selected_Beast_Number] == j-2) && enemyColumn[selected_Beast_Number] == i )){
						bool attackable = true;
						int which = -1;
						for(int W = 0; W < numWB; W++){
							if(teamRow[W] == j && teamColumn[W] == i){
								attackable = false;
								which = W;
							}
						}
						if(attackable || !attackable && weebeasts[which].activeSelf){
							boxes[i][j].SendMessage("changeColour", "Red");
							boxes_el[i][j] = 2;
						}
					}
					else{
						boxes[i][j].SendMessage("changeColour","Blank");
						boxes_el[i][j] = 0;
					}
				}
			}
		}
	}

	/// <summary>
	/// Queues a 0.3-second crossfade to the Idle clip on every beast's and enemy's legacy Animation
	/// component. QueueMode.CompleteOthers starts Idle only after the clips already playing have
	/// finished, so a running attack or move animation is not cut off.
	/// </summary>
	private void setAnimations(){
		for(int i = 0; i < numWB-1; i++){
			// Missing nodes are skipped, but only for indexes below the last.
			if(weebeastsAnimNodes[i] != null){
				weebeastsAnimNodes[i].animation.CrossFadeQueued("Idle", 0.3f,QueueMode.CompleteOthers);
			}
		}
		// The last node is handled outside the loop with no null check.
		// weebeastsAnimNodes[numWB-1] must therefore be set and numWB must be at least 1, or this
		// line throws.
		weebeastsAnimNodes[numWB-1].animation.CrossFadeQueued("Idle", 0.3f,QueueMode.CompleteOthers);
		for(int i = 0; i < numEn-1; i++){
			if(enemiesAnimNodes[i] != null){
				enemiesAnimNodes[i].animation.CrossFadeQueued("Idle", 0.3f,QueueMode.CompleteOthers);
			}
		}
		// Same requirement for enemiesAnimNodes[numEn-1].
		enemiesAnimNodes[numEn-1].animation.CrossFadeQueued("Idle", 0.3f,QueueMode.CompleteOthers);
	}

	/// <summary>
	/// Builds one button per beast under panel_conjuction, from stats for the own side and
	/// enemystats for the other. The panel is switched on first and off at the end, so the buttons
	/// exist but are hidden when this returns. Online, only the local side gets buttons and the
	/// array is replaced on every call. Offline, both sides share one array, which is built only
	/// while it is still null.
	/// </summary>
	public void conjunction_initialize_buttons(){
		panel_conjuction.SetActive(true);
		Check_ids checkIds = new Check_ids();
		if(!offline){
			if(player){
				// The array has numWB slots but the loop fills only the first numWB-1, so the last
				// slot stays null.
				conjuctionButtons = new GameObject[numWB];
				for(int i = 0; i < numWB-1; i++){
					// Each button spawns at a fixed world point and is then shifted along x by
					// i*0.2-0.3. i = 0 gives -0.3, i = 1 gives -0.1 and i = 2 gives 0.1, so the
					// buttons line up 0.2 apart, each moved 0.01 in y and -1 in z.
					conjuctionButtons[i] = (GameObject)Instantiate(prefConjuctionButton, new Vector3(0f,996.47f,0f),Quaternion.identity);
					conjuctionButtons[i].transform.position += new Vector3( i*0.2f-0.3f, 0.01f, -1f);
					conjuctionButtons[i].transform.parent = panel_conjuction.transform;
					// Set after the reparent, so the scale is relative to the panel.
					conjuctionButtons[i].transform.localScale = new Vector3(0.5f,0.6f,0.5f);
					// The prefab needs a direct child named Background carrying a UISprite.
					// FindChild returns null otherwise, and the next line then throws.
					Transform back = conjuctionButtons[i].transform.FindChild("Background");
					UISprite backsprite = back.GetComponent<UISprite>();
					// The normal look comes from the beast's type and element. The hover and
					// pressed sprites keep the type but pass 69 as the second argument.
					backsprite.spriteName = checkIds.checkNameButton((int)stats[i][(int)Stats.PLAYER_TYPE], (int)stats[i][(int)Stats.ELEMENT_TYPE]);
					UIImageButton imgButt = conjuctionButtons[i].GetComponent<UIImageButton>();
					imgButt.normalSprite = checkIds.checkNameButton((int)stats[i][(int)Stats.PLAYER_TYPE], (int)stats[i][(int)Stats.ELEMENT_TYPE]);
					imgButt.hoverSprite = checkIds.checkNameButton((int)stats[i][(int)Stats.PLAYER_TYPE], 69);
					imgButt.pressedSprite = checkIds.checkNameButton((int)stats[i][(int)Stats.PLAYER_TYPE], 69);
					conjuctionFriendButton cFB = conjuctionButtons[i].GetComponent<conjuctionFriendButton>();
					// id is the beast's index in stats.
					cFB.id = i;
					}
			}
			else{	
				// The other player's side: numEn slots, of which the first numEn-1 are filled from
				// enemystats in the same way.
				conjuctionButtons = new GameObject[numEn];
				for(int i = 0; i < numEn-1; i++){
					conjuctionButtons[i] = (GameObject)Instantiate(prefConjuctionButton, new Vector3(0f,996.47f,0f),Quaternion.identity);
					conjuctionButtons[i].transform.position += new Vector3( i*0.2f-0.3f, 0.01f, -1f);
					conjuctionButtons[i].transform.parent = panel_conjuction.transform;
					conjuctionButtons[i].transform.localScale = new Vector3(0.5f,0.6f,0.5f);
					Transform back = conjuctionButtons[i].transform.FindChild("Background");
					UISprite backsprite = back.GetComponent<UISprite>();
					backsprite.spriteName = checkIds.checkNameButton((int)enemystats[i][(int)Stats.PLAYER_TYPE], (int)enemystats[i][(int)Stats.ELEMENT_TYPE]);
					UIImageButton imgButt = conjuctionButtons[i].GetComponent<UIImageButton>();
					imgButt.normalSprite = checkIds.checkNameButton((int)enemystats[i][(int)Stats.PLAYER_TYPE], (int)enemystats[i][(int)Stats.ELEMENT_TYPE]);
					imgButt.hoverSprite = checkIds.checkNameButton((int)enemystats[i][(int)Stats.PLAYER_TYPE], 69);
					imgButt.pressedSprite = checkIds.checkNameButton((int)enemystats[i][(int)Stats.PLAYER_TYPE], 69);
					conjuctionFriendButton cFB = conjuctionButtons[i].GetComponent<conjuctionFriendButton>();
					cFB.id = i;
				}
			}
		}
		else{
			// Offline, an existing array is reused, so repeated calls only switch the panel on and
			// off.
			if(conjuctionButtons == null){
				// Holds numWB-1 own buttons followed by numEn-1 enemy buttons, with no spare
				// slots. numWB = 4 and numEn = 3 give 5 slots: own beasts at 0-2 and enemies at
				// 3-4.
				conjuctionButtons = new GameObject[numWB+numEn-2];
				for(int i = 0; i < numWB-1; i++){
					conjuctionButtons[i] = (GameObject)Instantiate(prefConjuctionButton, new Vector3(0f,996.47f,0f),Quaternion.identity);
					conjuctionButtons[i].transform.position += new Vector3(i*0.2f-0.3f, 0.01f,-1f);
					conjuctionButtons[i].transform.parent = panel_conjuction.transform;
					conjuctionButtons[i].transform.localScale = new Vector3(0.5f,0.6f,0.5f);
					Transform back = conjuctionButtons[i].transform.FindChild("Background");
					UISprite backsprite = back.GetComponent<UISprite>();
					backsprite.spriteName = checkIds.checkNameButton((int)stats[i][(int)Stats.PLAYER_TYPE], (int)stats[i][(int)Stats.ELEMENT_TYPE]);
					UIImageButton imgButt = conjuctionButtons[i].GetComponent<UIImageButton>();
					imgButt.normalSprite = checkIds.checkNameButton((int)stats[i][(int)Stats.PLAYER_TYPE], (int)stats[i][(int)Stats.ELEMENT_TYPE]);
					imgButt.hoverSprite = checkIds.checkNameButton((int)stats[i][(int)Stats.PLAYER_TYPE], 69);
					imgButt.pressedSprite = checkIds.checkNameButton((int)stats[i][(int)Stats.PLAYER_TYPE], 69);
					conjuctionFriendButton cFB = conjuctionButtons[i].GetComponent<conjuctionFriendButton>();
					cFB.id = i;
				}
				
				// Enemy buttons go into the slots after the own ones, but their x offset and id
				// use i counted from 0. They therefore sit at the same positions as the first own
				// buttons, and id indexes enemystats, not this array.
				for(int i = 0; i < numEn-1; i++){
					conjuctionButtons[i+numWB-1] = (GameObject)Instantiate(prefConjuctionButton, new Vector3(0f,996.47f,0f),Quaternion.identity);
					conjuctionButtons[i+numWB-1].transform.position += new Vector3( i*0.2f-0.3f, 0.01f, -1f);
					conjuctionButtons[i+numWB-1].transform.parent = panel_conjuction.transform;
					conjuctionButtons[i+numWB-1].transform.localScale = new Vector3(0.5f,0.6f,0.5f);	
					Transform back = conjuctionButtons[i+numWB-1].transform.FindChild("Background");
					UISprite backsprite = back.GetComponent<UISprite>();
					backsprite.spriteName = checkIds.checkNameButton((int)enemystats[i][(int)Stats.PLAYER_TYPE], (int)enemystats[i][(int)Stats.ELEMENT_TYPE]);
					UIImageButton imgButt = conjuctionButtons[i+numWB-1].GetComponent<UIImageButton>();
					imgButt.normalSprite = checkIds.checkNameButton((int)enemystats[i][(int)Stats.PLAYER_TYPE], (int)enemystats[i][(int)Stats.ELEMENT_TYPE]);
					imgButt.hoverSprite = checkIds.checkNameButton((int)enemystats[i][(int)Stats.PLAYER_TYPE], 69);
					imgButt.pressedSprite = checkIds.checkNameButton((int)enemystats[i][(int)Stats.PLAYER_TYPE], 69);
					conjuctionFriendButton cFB = conjuctionButtons[i+numWB-1].GetComponent<conjuctionFriendButton>();
					cFB.id = i;
				}
			}
		}

		// Leaves the panel hidden whichever branch ran.
		panel_conjuction.SetActive(false);

	}
	
	/// <summary>
	/// Undoes the selected beast's move. Its row and column return to latestRow and latestColumn,
	/// the model snaps back, its move flag is set again and the peer is sent the position. The
	/// action panel then reopens with that beast's attack options, and terrain mode is switched
	/// off. player decides whether the weebeasts or the enemies arrays are changed.
	/// </summary>
	public void cancel_movement(){
		if(player){
			// latestRow and latestColumn must still hold the position from before the move being
			// undone.
			teamRow[selected_Beast_Number] = latestRow;
			teamColumn[selected_Beast_Number] = latestColumn;
			// The model stands 10 above its box, and AStarCharacter aims there too, not at the
			// cancelled tile.
			weebeasts[selected_Beast_Number].transform.position = weebeasts[selected_Beast_Number].GetComponent<AStarCharacter>().toNodePosition = boxes[latestColumn][latestRow].transform.position + new Vector3(0f,10f,0f);
			// whenTouch checks this flag before it lets the beast move, so the beast can pick a
			// new box.
			turnbeast[selected_Beast_Number] = true;

			PhotonView pV = PhotonView.Get(this);
			// The master client sends to sendToOther and any other client to sendToMaster, so the
			// position reaches the peer either way. The arguments are index, column, row, in that
			// order.
			if(PhotonNetwork.isMasterClient){
				pV.RPC ("moveWB", sendToOther,new object[]{ selected_Beast_Number,teamColumn[selected_Beast_Number],teamRow[selected_Beast_Number]});
			}
			else{
				pV.RPC ("moveWB", sendToMaster,new object[]{ selected_Beast_Number,teamColumn[selected_Beast_Number],teamRow[selected_Beast_Number]});
			}
			reach(true);
		}
		else{
			enemyRow[selected_Beast_Number] = latestRow;
			enemyColumn[selected_Beast_Number] = latestColumn;
			enemies[selected_Beast_Number].transform.position = enemies[selected_Beast_Number].GetComponent<AStarCharacter>().toNodePosition = boxes[latestColumn][latestRow].transform.position + new Vector3(0f,10f,0f);
			turnbeast_Team2[selected_Beast_Number] = true;
			
			PhotonView pV = PhotonView.Get(this);
			if(PhotonNetwork.isMasterClient){
				pV.RPC ("moveEn", sendToOther, new object[]{ selected_Beast_Number, enemyColumn[selected_Beast_Number],enemyRow[selected_Beast_Number]});
			}
			else{
				pV.RPC ("moveEn", sendToMaster, new object[]{ selected_Beast_Number, enemyColumn[selected_Beast_Number],enemyRow[selected_Beast_Number]});
			}
			reach(false);
		}


		cancelButton.SetActive(false);
		
		panel.SetActive(true);
		if(player){
			// A beast whose PLAYER_TYPE is not PERSON gets the ATTACK_MOVE set of buttons; a
			// PERSON gets ATTACK.
			if(stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON){
				actionButtons((int)Action.ATTACK_MOVE,false);
			}
			else{
				actionButtons((int)Action.ATTACK,false);
			}
		}
		else{
			if(enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON){
				actionButtons((int)Action.ATTACK_MOVE,false);
			}
			else{
				actionButtons((int)Action.ATTACK,false);
			}
		}
		panel_conjuction.SetActive(false);
		
		// With terrain mode cleared, the next box touch is handled as a normal attack or move in
		// whenTouch.
		terrain_attack = false;
		
	}

	/// <summary>
	/// Handles a touched collider for the player's side. Unless a conjunction is selected,
	/// whenWB_in_Box runs first. After that, a box touched on the player's turn with a beast
	/// selected becomes one of: an attack on a visible enemy, handling of a hidden one, a move into
	/// an empty box, or a terrain attack in terrain mode. The Rock29 check at the end runs on every
	/// touch, whether or not a conjunction is selected.
	/// </summary>
	private void whenTouch(Collider obj){
		if(!conjuction_selected){
			whenWB_in_Box(obj,true);
			if(obj.tag == "box" && selected_Beast && selected && yourturn){
				
				bool isTeam2 = false;
				// target is used as an index into enemies only when isTeam2 is true; &&
				// short-circuits the read in every other case.
				target = someTeam2(obj, ref isTeam2);
				
				if(!terrain_attack){
					if(isTeam2 && enemies[target].activeSelf){
						attackOnReach(obj.transform,true);
					}
					else if(isTeam2 && !enemies[target].activeSelf){
						rivalHiddenOn_FOW(obj.transform, target,true);	
					}
					else if(turnbeast[selected_Beast_Number]){
						bool empty = noWB(obj,true);
						if(empty){
							moveOnReach(obj.transform,true);
						}
					}
				}
				else{
					bool empty = noWB(obj,true);
					// A terrain attack can land on a box with no enemy that noWB reports as empty,
					// or on a box whose enemy is hidden. A visible enemy's box is refused here.
					if((!isTeam2 && empty) || (isTeam2 && !enemies[target].activeSelf)){
						attack_terrain_On_Reach(obj.transform, true);
					}
				}
			}
		}
		// Each touch of the object named Rock29 raises a counter shared with whenEnemyTouch. From
		// the seventh touch on, trick(1) runs on every further touch, since nothing here resets
		// the counter.
		if(obj.name == "Rock29"){
			antiJimCheats++;
			if(antiJimCheats >= 7){
				trick(1);
			}
		}
	}
	/// <summary>
	/// Mirror of whenTouch for the other side. It acts when yourturn is false, looks up occupants
	/// through someTeam1 with weebeasts as the indexed array, gates moves on turnbeast_Team2 and
	/// passes false as the side flag.
	/// </summary>
	private void whenEnemyTouch(Collider obj){
		if(!conjuction_selected){
			whenWB_in_Box(obj,false);
			if(obj.tag == "box" && selected_Beast && selected && !yourturn){
				
				bool isTeam2 = false;
				target = someTeam1(obj, ref isTeam2);
				
				if(!terrain_attack){
					if(isTeam2 && weebeasts[target].activeSelf){
						attackOnReach(obj.transform,false);
					}
					else if(isTeam2 && !weebeasts[target].activeSelf){
						rivalHiddenOn_FOW(obj.transform, target,false);
					}
					else if(turnbeast_Team2[selected_Beast_Number]){
						bool empty = noWB(obj,false);
						if(empty){
							moveOnReach(obj.transform,false);
						}
					}
				}
				else{
					bool empty = noWB(obj,false);
					if((!isTeam2 && empty) || (isTeam2 && !weebeasts[target].activeSelf)){
						attack_terrain_On_Reach(obj.transform, false);
					}
				}
			}
		}
		// Same shared counter as in whenTouch, but trick receives 2, so the side whose touch
		// reaches 7 or more decides which number is passed.
		if(obj.name == "Rock29"){
			antiJimCheats++;
			if(antiJimCheats >= 7){
				trick(2);
			}
		}
	}
}
