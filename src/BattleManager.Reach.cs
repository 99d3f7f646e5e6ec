/*
 * Paints the 10 by 10 battle board to show where the selected beast can move or attack, and
 * rewrites the terrain under a beast that stands on a blocking box. reach and attackRange read the
 * beast's class and the element code of the box it stands on, then pick either a standard or a
 * limited pattern. Each movement pattern helper visits every box. It asks show_or_blockReachOfMove
 * to mark boxes inside the pattern, sends "Blank" to the rest and then runs blockedPath so that
 * in-line boxes behind blocking terrain are blanked. All of these methods share
 * selected_Beast_Number, the per-side row and column arrays, boxes, boxes_el and boxes_element,
 * and the movement helpers and noReach repaint every box, so the last one called decides what the
 * board shows. changeBlockade computes a replacement terrain code and hands it to the waitAndFX
 * coroutine.
 */
using UnityEngine;

public partial class BattleManager : MonoBehaviour {

    /// <summary>
    /// Chooses one movement pattern for the selected beast of the side given by isTeam1 and runs
    /// it. The class comes from team or team2: case 1 uses the colossus helpers, 2 the ranger
    /// helpers, 3 the vanguard helpers and 4 the avatar helper. Any other class value matches no
    /// case, so no box is repainted and the board keeps whatever was drawn before. Which helper
    /// runs for classes 1 to 3 depends on the terrain under the beast, checked in two steps below.
    /// </summary>
    public void reach(bool isTeam1)
    //function to determine the normal reach range of any beast based on class.
    {
        // Called before any pattern is chosen. The helpers that follow send changeColour to every
        // one of the 100 boxes, so the pattern drawn here is what remains on the board when reach
        // returns.
        fogOfWarVisibility();
        //BOXES WILL BE OVERWRITTEN
        //each beast has a class which has to be checked when it reaches
        if (isTeam1) {
            // The beast's own box is read from boxes_element using its column first and its row
            // second, the same [column][row] order the helpers use. The value is passed through
            // simplify_element before it is compared, so the check is against a simplified code
            // and not the raw one.
            int el1 = simplify_element(boxes_element[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]]);
            // team holds the class of each team-1 beast, indexed by selected_Beast_Number. The
            // enemy branch below reads team2 in the same way.
            switch (team[selected_Beast_Number]) {
                case 1:
                    // This is the first of two gates. If the simplified code equals the beast's
                    // ELEMENT_TYPE stat, the beast gets standard reach whatever the raw code is.
                    // Only when the two differ does the raw code decide between limited and
                    // standard reach.
                    if (el1 != stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]) {               //if not standing on the same box im on, 
                        // This is the second gate, and it switches on the raw box value, not el1.
                        // Raw codes 5, 6, 7, 8, 9, 20 and 21 select the limited pattern; any other
                        // raw code falls to default and gets standard reach even though the
                        // elements differ.
                        switch (boxes_element[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]]) { 
                            case 5:         //Frost
                                limit_colossus_movement(isTeam1);       //----------- Colossus Limit Movement
                                break;
                            case 6:         //Flower
                                limit_colossus_movement(isTeam1);       //----------- Colossus Limit Movement
                                break;
                            case 7:         //Thunder
                                limit_colossus_movement(isTeam1);       //----------- Colossus Limit Movement
                                break;
                            case 8:         //Typhoon
                                limit_colossus_movement(isTeam1);       //----------- Colossus Limit Movement
                                break;
                            case 9:         //Blaze
                                limit_colossus_movement(isTeam1);       //----------- Colossus Limit Movement
                                break;
                            case 20:        // Metal
                                limit_colossus_movement(isTeam1);       //----------- Colossus Limit Movement
                                break;
                            case 21:        // Volcanic
                                limit_colossus_movement(isTeam1);       //----------- Colossus Limit Movement
                                break;
                            default:
                                // Reached when the elements differ but the raw code is not one of
                                // the listed ones. The result is the same pattern as a matching
                                // element.
                                colossus_standard_movement(isTeam1);    //----------- Colossus Standard Movement
                                break;
                        }
                    }
                    else {                                                      //----------------- Colossus Standard Movement
                        colossus_standard_movement(isTeam1);                    //----------- Colossus Standard Movement
                    }
                    break;
                case 2:
                    // Rangers use the same two gates as the colossus. The ranger limited pattern
                    // is the plain 3 by 3 square and drops the long straight arms of the standard
                    // pattern.
                    if (el1 != stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]) {
                        switch (boxes_element[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]]) {
                            case 5:
                                limit_ranger_movement(isTeam1);
                                break;
                            case 6:
                                limit_ranger_movement(isTeam1);
                                break;
                            case 7:
                                limit_ranger_movement(isTeam1);
                                break;
                            case 8:
                                limit_ranger_movement(isTeam1);
                                break;
                            case 9:
                                limit_ranger_movement(isTeam1);
                                break;
                            case 20:        // Metal
                                limit_ranger_movement(isTeam1);
                                break;
                            case 21:        // Volcanic
                                limit_ranger_movement(isTeam1);
                                break;
                            default:
                                ranger_standard_movement(isTeam1);
                                break;
                        }
                    }
                    else {
                        ranger_standard_movement(isTeam1);
                    }
                    break;
                case 3:
                    if (el1 != stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]) {
                        switch (boxes_element[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]]) {
                            case 5:
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 6:
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 7:
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 8:
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 9:
                                limit_vanguard_movement(isTeam1);
                                break;
                            // Raw code 12 is listed only for the vanguard, so a vanguard on code
                            // 12 with a differing element gets limited reach. A colossus or ranger
                            // on the same box falls to default and keeps standard reach.
                            case 12:
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 20:        // Metal
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 21:        // Volcanic
                                limit_vanguard_movement(isTeam1);
                                break;
                            default:
                                vanguard_standard_movement(isTeam1);
                                break;
                        }
                    }
                    else {
                        vanguard_standard_movement(isTeam1);
                    }
                    break;
                // The avatar skips both terrain gates, so its plus-shaped reach is the same on
                // every box.
                case 4: avatar_standard_movement(isTeam1);                  //----------- Avatar Standard Movement
                    break;

            }
        }
        else
        {
            // Mirror of the team-1 branch. It uses enemyColumn, enemyRow, team2 and enemystats,
            // all indexed by the same selected_Beast_Number.
            int el2 = simplify_element(boxes_element[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]]);
            switch (team2[selected_Beast_Number])
            {
                case 1:
                    if (el2 != enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])
                    {
                        switch (boxes_element[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]])
                        {
                            case 5: //Frost
                                // isTeam1 is false in this branch, so each helper reads the enemy
                                // position arrays.
                                limit_colossus_movement(isTeam1);
                                break;
                            case 6: //Flower
                                limit_colossus_movement(isTeam1);
                                break;
                            case 7: //Thunder
                                limit_colossus_movement(isTeam1);
                                break;
                            case 8: //Typhoon
                                limit_colossus_movement(isTeam1);
                                break;
                            case 9: //Blaze
                                limit_colossus_movement(isTeam1);
                                break;
                            case 20:        // Metal
                                limit_colossus_movement(isTeam1);
                                break;
                            case 21:        // Volcanic
                                limit_colossus_movement(isTeam1);
                                break;
                            default:
                                colossus_standard_movement(isTeam1);
                                break;
                        }
                    }
                    else
                    {
                        colossus_standard_movement(isTeam1);
                    }
                    break;
                case 2:
                    if (el2 != enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])
                    {
                        switch (boxes_element[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]])
                        {
                            case 5:
                                limit_ranger_movement(isTeam1);
                                break;
                            case 6:
                                limit_ranger_movement(isTeam1);
                                break;
                            case 7:
                                limit_ranger_movement(isTeam1);
                                break;
                            case 8:
                                limit_ranger_movement(isTeam1);
                                break;
                            case 9:
                                limit_ranger_movement(isTeam1);
                                break;
                            case 20:        // Metal
                                limit_ranger_movement(isTeam1);
                                break;
                            case 21:        // Volcanic
                                limit_ranger_movement(isTeam1);
                                break;
                            default:
                                ranger_standard_movement(isTeam1);
                                break;
                        }
                    }
                    else
                    {
                        ranger_standard_movement(isTeam1);
                    }
                    break;
                case 3:
                    // The enemy vanguard uses the same case list as the team-1 vanguard, including
                    // raw code 12.
                    if (el2 != enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])
                    {
                        switch (boxes_element[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]])
                        {
                            case 5:
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 6:
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 7:
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 8:
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 9:
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 12:
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 20:        // Metal
                                limit_vanguard_movement(isTeam1);
                                break;
                            case 21:        // Volcanic
                                limit_vanguard_movement(isTeam1);
                                break;
                            default:
                                vanguard_standard_movement(isTeam1);
                                break;
                        }
                    }
                    else
                    {
                        vanguard_standard_movement(isTeam1);
                    }
                    break;
                case 4: avatar_standard_movement(isTeam1);
                    break;

            }
        }
        
    }
    // AVATAR STANDARD MOVEMENT
    private void avatar_standard_movement(bool isTeam1)
    {
        // Avatar pattern: a plus shape reaching two boxes in each straight direction, including
        // the beast's own box. A beast at column 4, row 4 covers columns 2 to 6 of row 4 and rows
        // 2 to 6 of column 4, 9 boxes in all. At the corner 0,0 only 5 boxes fall on the board. No
        // diagonal box is ever included.
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                if (isTeam1) {
                    // Because && binds tighter than ||, this reads as (column within two AND same
                    // row) OR (row within two AND same column). Each comparison is written as the
                    // beast's value equals i or j plus an offset.
                    if ((teamColumn[selected_Beast_Number] == i + 2 || teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i + 1 || teamColumn[selected_Beast_Number] == i - 1 || teamColumn[selected_Beast_Number] == i - 2) && teamRow[selected_Beast_Number] == j || (teamRow[selected_Beast_Number] == j + 2 || teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j + 1 || teamRow[selected_Beast_Number] == j - 1 || teamRow[selected_Beast_Number] == j - 2) && teamColumn[selected_Beast_Number] == i)
                    {
                        // show_or_blockReachOfMove runs first and blockedPath second. If
                        // blockedPath finds terrain between the beast and this box, its Blank is
                        // the last message this box gets in this pass.
                        show_or_blockReachOfMove(i, j, isTeam1);
                        blockedPath(i, j, isTeam1);
                    }
                    else
                    {
                        // Every box outside the pattern is blanked and its boxes_el entry is set
                        // to 0, so boxes left marked by an earlier pattern do not survive.
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;

                    }
                }
                else
                {
                    // Both branches run the straight-line block check after
                    // show_or_blockReachOfMove for each cross box, so a box behind a blocker stays
                    // blank.
                    if ((enemyColumn[selected_Beast_Number] == i + 2 || enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i + 1 || enemyColumn[selected_Beast_Number] == i - 1 || enemyColumn[selected_Beast_Number] == i - 2) && enemyRow[selected_Beast_Number] == j || (enemyRow[selected_Beast_Number] == j + 2 || enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j + 1 || enemyRow[selected_Beast_Number] == j - 1 || enemyRow[selected_Beast_Number] == j - 2) && enemyColumn[selected_Beast_Number] == i)
                    {
                        show_or_blockReachOfMove(i, j, isTeam1);
                        blockedPath(i, j, isTeam1);
                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }
            }
        }
    }
    //COLOSSUS STANDARD MOVEMENT
    private void colossus_standard_movement(bool isTeam1)
    {
        //Loop to check for the reach boxes of the beast of the player that can be selected at that time.
        for (int i = 0; i < 10; i++)
        {
            // Colossus standard pattern: the full 3 by 3 square centred on the beast, diagonals
            // included. The column test is the outer if and the row test the inner one. For a
            // beast at 4,4 the marked boxes are columns 3 to 5 and rows 3 to 5, 9 boxes.
            for (int j = 0; j < 10; j++)
            {
                if (isTeam1) {
                    if ((teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i + 1 || teamColumn[selected_Beast_Number] == i - 1))
                    {
                        if (teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j + 1 || teamRow[selected_Beast_Number] == j - 1)
                        {
                            show_or_blockReachOfMove(i, j, true);
                        }
                        else
                        {
                            // The column is within one but the row is not, so the box lies outside
                            // the square and is blanked.
                            boxes[i][j].SendMessage("changeColour", "Blank");
                            boxes_el[i][j] = 0;
                        }

                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }
                else
                {
                    if ((enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i + 1 || enemyColumn[selected_Beast_Number] == i - 1))
                    {
                        if (enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j + 1 || enemyRow[selected_Beast_Number] == j - 1)
                        {
                            show_or_blockReachOfMove(i, j, false);
                        }
                        else
                        {
                            boxes[i][j].SendMessage("changeColour", "Blank");
                            boxes_el[i][j] = 0;
                        }

                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }//else
                // Runs for all 100 boxes, not just the marked ones. It only acts on boxes in the
                // beast's own row or column, so diagonal squares of the 3 by 3 are never blanked
                // by terrain. Boxes already blank are blanked again harmlessly.
                blockedPath(i, j, isTeam1);
            }// for j
        }//for i
    }
    
    //ONLY shows if Standard (x/3|y)
    private void limit_colossus_movement(bool isTeam1)
    {
        //Loop to check for the reach boxes of the beast of the player that can be selected at that time.
        for (int i = 0; i < 10; i++)
        {
            // Limited colossus pattern: a plus of radius one, which is the beast's box and its
            // four orthogonal neighbours, 5 boxes away from the edges. The diagonals of the
            // standard square are dropped.
            for (int j = 0; j < 10; j++)
            {
                if (isTeam1) {
                    // Same precedence as the avatar test, with offsets of at most one.
                    if ((teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i + 1 || teamColumn[selected_Beast_Number] == i - 1) && teamRow[selected_Beast_Number] == j || (teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j + 1 || teamRow[selected_Beast_Number] == j - 1) && teamColumn[selected_Beast_Number] == i)
                    {
                        show_or_blockReachOfMove(i, j, true);
                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }
                else
                {
                    if ((enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i + 1 || enemyColumn[selected_Beast_Number] == i - 1) && enemyRow[selected_Beast_Number] == j || (enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j + 1 || enemyRow[selected_Beast_Number] == j - 1) && enemyColumn[selected_Beast_Number] == i)
                    {
                        show_or_blockReachOfMove(i, j, false);
                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }
                // Of the marked boxes, only the four neighbours can be affected, and the walk
                // between the beast and an adjacent box checks only the neighbour itself. So no
                // box in this pattern is ever blanked by blockedPath.
                blockedPath(i, j, isTeam1);
            }// for j
        }//for i
    }
    
    //RANGER STANDARD MOVEMENT
    private void ranger_standard_movement(bool isTeam1)
    {
        //Loop to check for the reach boxes of the beast of the player that can be selected at that time.
        for (int i = 0; i < 10; i++)
        {
            // Ranger standard pattern: the 3 by 3 square plus straight arms reaching out to three
            // boxes in each orthogonal direction. For a beast at 4,4 that is 9 square boxes plus
            // columns 1, 2, 6 and 7 of row 4 and rows 1, 2, 6 and 7 of column 4, 17 boxes.
            for (int j = 0; j < 10; j++)
            {
                if (isTeam1) {
                    // Inside this column-within-one branch, the distance-two and distance-three
                    // tests can only match through their same-column half, which covers the
                    // vertical arms. The outer else-if chains below catch the horizontal arms,
                    // where the column is two or three away in the beast's row.
                    if ((teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i + 1 || teamColumn[selected_Beast_Number] == i - 1))
                    {
                        if (teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j + 1 || teamRow[selected_Beast_Number] == j - 1)
                        {
                            show_or_blockReachOfMove(i, j, true);
                        }
                        else if ((teamColumn[selected_Beast_Number] == i + 2 || teamColumn[selected_Beast_Number] == i - 2) && teamRow[selected_Beast_Number] == j || (teamRow[selected_Beast_Number] == j + 2 || teamRow[selected_Beast_Number] == j - 2) && teamColumn[selected_Beast_Number] == i)
                        {
                            // Vertical arm box two rows from the beast.
                            show_or_blockReachOfMove(i, j, true);
                        }
                        else if ((teamColumn[selected_Beast_Number] == i + 3 || teamColumn[selected_Beast_Number] == i - 3) && teamRow[selected_Beast_Number] == j || (teamRow[selected_Beast_Number] == j + 3 || teamRow[selected_Beast_Number] == j - 3) && teamColumn[selected_Beast_Number] == i)
                        {
                            // Vertical arm box three rows from the beast.
                            show_or_blockReachOfMove(i, j, true);
                        }
                        else
                        {
                            boxes[i][j].SendMessage("changeColour", "Blank");
                            boxes_el[i][j] = 0;
                        }

                    }
                    else if ((teamColumn[selected_Beast_Number] == i + 2 || teamColumn[selected_Beast_Number] == i - 2) && teamRow[selected_Beast_Number] == j || (teamRow[selected_Beast_Number] == j + 2 || teamRow[selected_Beast_Number] == j - 2) && teamColumn[selected_Beast_Number] == i)
                    {
                        // Horizontal arm box two columns from the beast in its own row.
                        show_or_blockReachOfMove(i, j, true);
                    }
                    else if ((teamColumn[selected_Beast_Number] == i + 3 || teamColumn[selected_Beast_Number] == i - 3) && teamRow[selected_Beast_Number] == j || (teamRow[selected_Beast_Number] == j + 3 || teamRow[selected_Beast_Number] == j - 3) && teamColumn[selected_Beast_Number] == i)
                    {
                        // Horizontal arm box three columns from the beast in its own row.
                        show_or_blockReachOfMove(i, j, true);
                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }
                else
                {
                    if ((enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i + 1 || enemyColumn[selected_Beast_Number] == i - 1))
                    {
                        if (enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j + 1 || enemyRow[selected_Beast_Number] == j - 1)
                        {
                            show_or_blockReachOfMove(i, j, false);
                        }
                        else if ((enemyColumn[selected_Beast_Number] == i + 2 || enemyColumn[selected_Beast_Number] == i - 2) && enemyRow[selected_Beast_Number] == j || (enemyRow[selected_Beast_Number] == j + 2 || enemyRow[selected_Beast_Number] == j - 2) && enemyColumn[selected_Beast_Number] == i)
                        {
                            show_or_blockReachOfMove(i, j, false);
                        }
                        else if ((enemyColumn[selected_Beast_Number] == i + 3 || enemyColumn[selected_Beast_Number] == i - 3) && enemyRow[selected_Beast_Number] == j || (enemyRow[selected_Beast_Number] == j + 3 || enemyRow[selected_Beast_Number] == j - 3) && enemyColumn[selected_Beast_Number] == i)
                        {
                            show_or_blockReachOfMove(i, j, false);
                        }
                        else
                        {
                            boxes[i][j].SendMessage("changeColour", "Blank");
                            boxes_el[i][j] = 0;
                        }

                    }
                    else if ((enemyColumn[selected_Beast_Number] == i + 2 || enemyColumn[selected_Beast_Number] == i - 2) && enemyRow[selected_Beast_Number] == j || (enemyRow[selected_Beast_Number] == j + 2 || enemyRow[selected_Beast_Number] == j - 2) && enemyColumn[selected_Beast_Number] == i)
                    {
                        show_or_blockReachOfMove(i, j, false);
                    }
                    else if ((enemyColumn[selected_Beast_Number] == i + 3 || enemyColumn[selected_Beast_Number] == i - 3) && enemyRow[selected_Beast_Number] == j || (enemyRow[selected_Beast_Number] == j + 3 || enemyRow[selected_Beast_Number] == j - 3) && enemyColumn[selected_Beast_Number] == i)
                    {
                        show_or_blockReachOfMove(i, j, false);
                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }
                // For arm boxes two or three away, blockedPath walks the boxes between the arm box
                // and the beast. A blocker one box from a ranger at row 4, say at row 5, blanks
                // rows 6 and 7. The blocker at row 5 stays marked, because a box is never blocked
                // by itself.
                blockedPath(i, j, isTeam1);

            }// for j
        }//for i
    }
    //// LIMIT RANGER MOVEMENT
    private void limit_ranger_movement(bool isTeam1)
    {
        //Loop to check for the reach boxes of the beast of the player that can be selected at that time.
        for (int i = 0; i < 10; i++)
        {
            // Limited ranger pattern: only the 3 by 3 square, the same boxes as colossus standard
            // movement, with the long arms removed.
            for (int j = 0; j < 10; j++)
            {
                if (isTeam1) {
                    if ((teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i + 1 || teamColumn[selected_Beast_Number] == i - 1))
                    {
                        if (teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j + 1 || teamRow[selected_Beast_Number] == j - 1)
                        {
                            show_or_blockReachOfMove(i, j, true);
                        }
                        else
                        {
                            boxes[i][j].SendMessage("changeColour", "Blank");
                            boxes_el[i][j] = 0;
                        }

                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }
                else
                {
                    if ((enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i + 1 || enemyColumn[selected_Beast_Number] == i - 1))
                    {
                        if (enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j + 1 || enemyRow[selected_Beast_Number] == j - 1)
                        {
                            show_or_blockReachOfMove(i, j, false);
                        }
                        else
                        {
                            boxes[i][j].SendMessage("changeColour", "Blank");
                            boxes_el[i][j] = 0;
                        }

                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }//else
                blockedPath(i, j, isTeam1);
            }// for j
        }//for i
    }
    //VANGUARD
    private void vanguard_standard_movement(bool isTeam1)
    {
        //Loop to check for the reach boxes of the beast of the player that can be selected at that time.
        for (int i = 0; i < 10; i++)
        {
            // Vanguard standard pattern: the 3 by 3 square plus one extra box two away in each
            // orthogonal direction. For a beast at 4,4 that adds 4,2, 4,6, 2,4 and 6,4, 13 boxes
            // in all.
            for (int j = 0; j < 10; j++)
            {
                if (isTeam1)
                {
                    if ((teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i + 1 || teamColumn[selected_Beast_Number] == i - 1))
                    {
                        if (teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j + 1 || teamRow[selected_Beast_Number] == j - 1)
                        {
                            // Square box within one column and one row of the beast.
                            show_or_blockReachOfMove(i, j, true);
                        }
                        else if ((teamColumn[selected_Beast_Number] == i + 2 || teamColumn[selected_Beast_Number] == i - 2) && teamRow[selected_Beast_Number] == j || (teamRow[selected_Beast_Number] == j + 2 || teamRow[selected_Beast_Number] == j - 2) && teamColumn[selected_Beast_Number] == i)
                        {
                            // Vertical arm box two rows away. Only the same-column half of this
                            // test can match inside this branch.
                            show_or_blockReachOfMove(i, j, true);
                        }
                        else
                        {
                            boxes[i][j].SendMessage("changeColour", "Blank");
                            boxes_el[i][j] = 0;
                        }

                    }
                    else if ((teamColumn[selected_Beast_Number] == i + 2 || teamColumn[selected_Beast_Number] == i - 2) && teamRow[selected_Beast_Number] == j || (teamRow[selected_Beast_Number] == j + 2 || teamRow[selected_Beast_Number] == j - 2) && teamColumn[selected_Beast_Number] == i)
                    {
                        // Horizontal arm box two columns away in the beast's row.
                        show_or_blockReachOfMove(i, j, true);
                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }
                else
                {
                    if ((enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i + 1 || enemyColumn[selected_Beast_Number] == i - 1))
                    {
                        if (enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j + 1 || enemyRow[selected_Beast_Number] == j - 1)
                        {
                            show_or_blockReachOfMove(i, j, false);
                        }
                        else if ((enemyColumn[selected_Beast_Number] == i + 2 || enemyColumn[selected_Beast_Number] == i - 2) && enemyRow[selected_Beast_Number] == j || (enemyRow[selected_Beast_Number] == j + 2 || enemyRow[selected_Beast_Number] == j - 2) && enemyColumn[selected_Beast_Number] == i)
                        {
                            show_or_blockReachOfMove(i, j, false);
                        }
                        else
                        {
                            boxes[i][j].SendMessage("changeColour", "Blank");
                            boxes_el[i][j] = 0;
                        }

                    }
                    else if ((enemyColumn[selected_Beast_Number] == i + 2 || enemyColumn[selected_Beast_Number] == i - 2) && enemyRow[selected_Beast_Number] == j || (enemyRow[selected_Beast_Number] == j + 2 || enemyRow[selected_Beast_Number] == j - 2) && enemyColumn[selected_Beast_Number] == i)
                    {
                        show_or_blockReachOfMove(i, j, false);
                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }
                // Only the four distance-two arm boxes can be blanked here: each is blanked when
                // the box between it and the beast holds a blocking code.
                blockedPath(i, j, isTeam1);
            }// for j
        }//for i
    }
    //// LIMIT VANGUARD MOVEMENT
    private void limit_vanguard_movement(bool isTeam1)
    {
        // Limited vanguard pattern: a plus of radius one, the same 5 boxes as the limited
        // colossus. This pattern passes isTeam1 on to show_or_blockReachOfMove instead of a
        // literal, which gives the same value.
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                if (isTeam1) {
                    if ((teamColumn[selected_Beast_Number] == i || teamColumn[selected_Beast_Number] == i + 1 || teamColumn[selected_Beast_Number] == i - 1) && teamRow[selected_Beast_Number] == j || (teamRow[selected_Beast_Number] == j || teamRow[selected_Beast_Number] == j + 1 || teamRow[selected_Beast_Number] == j - 1) && teamColumn[selected_Beast_Number] == i)
                    {
                        // A box right next to the beast is never blanked by blockedPath, because
                        // the walk only checks the target itself.
                        show_or_blockReachOfMove(i, j, isTeam1);
                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }
                else
                {
                    if ((enemyColumn[selected_Beast_Number] == i || enemyColumn[selected_Beast_Number] == i + 1 || enemyColumn[selected_Beast_Number] == i - 1) && enemyRow[selected_Beast_Number] == j || (enemyRow[selected_Beast_Number] == j || enemyRow[selected_Beast_Number] == j + 1 || enemyRow[selected_Beast_Number] == j - 1) && enemyColumn[selected_Beast_Number] == i)
                    {
                        show_or_blockReachOfMove(i, j, isTeam1);
                    }
                    else
                    {
                        boxes[i][j].SendMessage("changeColour", "Blank");
                        boxes_el[i][j] = 0;
                    }
                }
                // Runs for all 100 boxes, like the other helpers, but changes nothing inside this
                // pattern for the reason given above.
                blockedPath(i, j, isTeam1);
            }// for j
        }//for i
    }

    /// <summary>
    /// Returns true only for the raw box codes 2, 5, 11, 14 and 17. Both blockedPath and
    /// changeBlockade use these codes. Code 5 also appears in the limited-reach case lists, so a
    /// beast standing on raw code 5 can get limited reach while the box itself counts as blocking.
    /// </summary>
    bool blockedbox(int el)
    {
        switch (el)
        {
            case 2: return true;
            case 5: return true;
            case 11: return true;
            case 14: return true;
            case 17: return true;
            default: return false;
        }
    }


    /// <summary>
    /// Blanks box i,j when a blocking code lies on the straight line between it and the selected
    /// beast. It acts only when the box shares the beast's column or row. Diagonal boxes, and the
    /// beast's own box, fall through both branches untouched. The beast's own box is never checked
    /// as a blocker because each walk stops before reaching it. The method only ever blanks; it
    /// never marks a box.
    /// </summary>
    private void blockedPath(int i, int j, bool isTeam1)
    {
        int thisRow;
        int thisColumn;
        // The position comes from the side being checked, so the same
        // walk serves both teams.
        if (isTeam1)
        {
            thisRow = teamRow[selected_Beast_Number];
            thisColumn = teamColumn[selected_Beast_Number];
        }
        else
        {
            thisRow = enemyRow[selected_Beast_Number];
            thisColumn = enemyColumn[selected_Beast_Number];
        }
        // Same column: walk along the rows from the target toward the beast.
        if (thisColumn == i)
        {
            int n = j;
            if ( n > thisRow)
            {
                // The walk starts at the target itself, but the target never blocks itself, so a
                // blocking box at the end of a line stays reachable and can then be cleared unless
                // another blocker lies nearer. Example: beast at row 2 and target at row 5 check
                // rows 5, 4, 3. A blocker at row 4 blanks row 5.
                for (; n > thisRow; n--)
                {
                    if (blockedbox(boxes_element[i][n]))
                    {
                        if (n != j) { boxes[i][j].SendMessage("changeColour", "Blank"); boxes_el[i][j] = 0; return; }
                        // Returning at the first blocker is enough. Any further blockers nearer
                        // the beast would blank the same box.
                        //check the terrain between its spot and the desired spot for traversable terrain
                    }
                }
            }
            else if (n < thisRow)
            {
                // Target above the beast: the walk runs upward over rows j up to thisRow minus
                // one. For a beast at row 6 and a target at row 3 it checks rows 3, 4 and 5, and a
                // blocker at row 4 or 5 blanks row 3.
                for (; n < thisRow; n++)
                {
                    if (blockedbox(boxes_element[i][n]))
                    {
                        // A blocker found at the target itself is skipped, so the loop goes on and
                        // only a blocker closer to the beast blanks the box.
                        if (n != j) { boxes[i][j].SendMessage("changeColour", "Blank"); boxes_el[i][j] = 0; return; }

                    }
                }
            }
        }
        else if (thisRow == j)
        {
            // Same row: the same walk, but across columns, reading boxes_element[n][j].
            int n = i;
            if (n > thisColumn)
            {
                // Target to the right of the beast: the walk runs from column i down toward
                // thisColumn, stopping before the beast's column.
                for (; n > thisColumn; n--)
                {
                    if (blockedbox(boxes_element[n][j]))
                    {
                        if (n != i)
                        {
                            // Writes a line to the Unity console. The column and row are appended
                            // with no separator, so i=1 and j=2 log as "...it 312".
                            print("I'm teh one that does it 3" + i + j);
                            boxes[i][j].SendMessage("changeColour", "Blank"); 
                            boxes_el[i][j] = 0;
                            return;
                        }
                    }
                }
            }
            else if (n < thisColumn)
            {
                // Target to the left of the beast: the walk runs upward from column i, stopping
                // before thisColumn.
                for (; n < thisColumn; n++)
                {
                    if (blockedbox(boxes_element[n][j]))
                    {
                        if (n != i) { print("I'm teh one that does it 4" + i + j); boxes[i][j].SendMessage("changeColour", "Blank"); boxes_el[i][j] = 0; return; }
                    }
                }
            }
        }

    }

    /// <summary>
    /// If the selected beast stands on a blocking code, works out a replacement code and starts
    /// waitAndFX to place it. The side is chosen by the player field, not by a parameter, so
    /// callers must set player before calling. When the box is not blocking, nothing happens.
    /// </summary>
    public void changeBlockade()
    {
        int el;
        int targetColumn;
        int targetRow;
        if (player)
        {
            targetRow = teamRow[selected_Beast_Number];
            targetColumn = teamColumn[selected_Beast_Number];
            // The raw code of the beast's box. This same value is tested by blockedbox and, on the
            // PERSON path, is then converted.
            el = boxes_element[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]];
            if (blockedbox(el))
            {
                // Which code is produced depends on team[...] being PlayerType.PERSON. The PERSON
                // path derives the code from the terrain; the other path derives it from the
                // beast's own element stat.
                if (team[selected_Beast_Number] == (int)PlayerType.PERSON)
                {
                    el = simplify_element(el);
                    // A simplified value other than 1 is turned into value*2 + (value-2), which is
                    // three times the value minus two. For example, a simplified value of 3 gives
                    // 6 + 1 = 7, and 4 gives 8 + 2 = 10. A value of exactly 1 stays 1. Mathf.Round
                    // does not change the value here, because el is already an integer.
                    if (el != 1)
                    {
                        //checks what original terrain symbol is
                        el = ((int)Mathf.Round(el) * 2) + ((int)Mathf.Round(el) - 2);
                        // that symbol is always double the element in the biomes system
                        print(" el is this " + el);
                        //just a check so we can see what el is
                        //now that el is the enemy terrain symbol and not the element number
                    }
                    else
                    {
                        //this is when we place a no element biome for avatar
                        el = 1;
                    }
                    // now we instantiate a biome for el, passing the message to the buttonscript to move it to the correct place

                    print("el is" + el);
                }
                else {
                    // The same formula applied to the beast's ELEMENT_TYPE stat, which is a float.
                    // Mathf.Round makes it whole before the int cast. A stat of 4 gives 4*2 +
                    // (4-2) = 10, and a stat of exactly 1 keeps code 1.
                    if (stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE] != 1f)
                    {
                        el = ((int)Mathf.Round(stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])* 2) + ((int)Mathf.Round(stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])-2);
                        print(" el is this " + el);
                    }
                    else
                    {
                        el = 1;
                    }
                }
                // waitAndFX receives the wait of 1.0, a point 10 units above the box, the box
                // rotation, its column and row, and the new code. Any part of the coroutine after
                // its first yield runs on later frames.
                StartCoroutine(waitAndFX(1.0f, boxes[targetColumn][targetRow].transform.position + new Vector3(0f, 10.0f, 0f), boxes[targetColumn][targetRow].transform.rotation,targetColumn,targetRow,el));
                // Cleared right away in this call, not after the coroutine's wait, so the box
                // stops counting as blocking in boxBlocking before waitAndFX finishes.
                boxBlocking[targetColumn][targetRow] = false;
            }
        }
        else
        {
            // Enemy mirror, using enemyRow, enemyColumn, team2 and enemystats for the same
            // selected_Beast_Number.
            targetRow = enemyRow[selected_Beast_Number];
            targetColumn = enemyColumn[selected_Beast_Number];
            el = boxes_element[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]];
            if (blockedbox(el))
            {
                if (team2[selected_Beast_Number] == (int)PlayerType.PERSON)
                {
                    el = simplify_element(el);
                    if (el != 1)
                    {
                        //checks what original terrain symbol is
                        el = ((int)Mathf.Round(el) * 2) + ((int)Mathf.Round(el) - 2);
                        // that symbol is always double the element in the biomes system
                        print(" el is this " + el);
                        //just a check so we can see what el is
                        //now that el is the enemy terrain symbol and not the element number
                    }
                    else
                    {
                        //this is when we place a no element biome for avatar
                        el = 1;
                    }
                    // now we instantiate a biome for el, passing the message to the buttonscript to move it to the correct place

                    print("el is" + el);
                }
                else {
                    if (enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE] != 1f)
                    {
                        el = ((int)Mathf.Round(enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]) * 2) + ((int)Mathf.Round(enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE]) - 2);
                        print(" el is this " + el);
                    }
                    else
                    {
                        el = 1;
                    }
                }
                StartCoroutine(waitAndFX(1.0f, boxes[targetColumn][targetRow].transform.position + new Vector3(0f, 10.0f, 0f), boxes[targetColumn][targetRow].transform.rotation, targetColumn, targetRow,el));
                boxBlocking[targetColumn][targetRow] = false;
            }
        }
    }
    /// <summary>
    /// Chooses the attack pattern for the selected beast of the side given by the player field. It
    /// follows the same two-gate scheme as reach, with three differences: the class comes from the
    /// PLAYER_TYPE stat, the first gate compares the raw box code rather than a simplified one, and
    /// an unknown class blanks the whole board through noReach instead of leaving it as it was.
    /// </summary>
    public void attackRange()
    {
        fogOfWarVisibility();
        if (player)
        {
            // Unlike reach, this code is not passed through simplify_element. Standard attack
            // needs the raw code to equal the ELEMENT_TYPE stat: a raw 5 with a stat of 5 goes
            // standard, while a raw 5 with a stat of 2 goes limited.
            int el1 = boxes_element[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]];
            // The float stat is cast to int, which truncates toward zero, so a stored value of 2.9
            // selects case 2.
            switch ((int)stats[selected_Beast_Number][(int)Stats.PLAYER_TYPE])
            {
                case 1:
                    if (el1 != stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])
                    {
                        //independent variable box_terrain for each beast selected
                        switch (boxes_element[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]])
                        {
                            case 5: //Frost
                                limit_colossus_attack(true);
                                break;
                            case 6: //Flower
                                limit_colossus_attack(true);
                                break;
                            case 7: //Thunder
                                limit_colossus_attack(true);
                                break;
                            case 8: //Typhoon
                                limit_colossus_attack(true);
                                break;
                            case 9: //Blaze
                                limit_colossus_attack(true);
                                break;
                            case 20:        // Metal
                                limit_colossus_attack(true);
                                break;
                            case 21:        // Volcanic
                                limit_colossus_attack(true);
                                break;
                            default:
                                // NORMAL MODE COLOSSUS
                                colossus_standard_attack(true);
                                break;
                        }
                    }
                    else
                    {
                        //NORMAL MODE COLOSSUS
                        colossus_standard_attack(true);
                    }
                    break;
                case 2:
                    if (el1 != stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])
                    {
                        //independent variable box_terrain for each beast selected
                        switch (boxes_element[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]])
                        {
                            case 5: //Frost
                                limit_ranger_attack(true);
                                break;
                            case 6: //Flower
                                limit_ranger_attack(true);
                                break;
                            case 7: //Thunder
                                limit_ranger_attack(true);
                                break;
                            case 8: //Typhoon
                                limit_ranger_attack(true);
                                break;
                            case 9: //Blaze
                                limit_ranger_attack(true);
                                break;
                            // Raw code 12 widens ranger attack through increase_ranger_attack when
                            // the elements differ. For attacks, 12 is not listed for the vanguard,
                            // whereas for movement it is the vanguard that lists it.
                            case 12:
                                increase_ranger_attack(true);
                                break;
                            case 20:        // Metal
                                limit_ranger_attack(true);
                                break;
                            case 21:        // Volcanic
                                limit_ranger_attack(true);
                                break;
                            default:
                                ranger_standard_attack(true);
                                break;
                        }
                    }
                    else
                    {
                        ranger_standard_attack(true);
                    }
                    break;
                case 3:
                    if (el1 != stats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])
                    {
                        //independent variable box_terrain for each beast selected
                        switch (boxes_element[teamColumn[selected_Beast_Number]][teamRow[selected_Beast_Number]])
                        {
                            case 5: //Frost
                                limit_vanguard_attack(true);
                                break;
                            case 6: //Flower
                                limit_vanguard_attack(true);
                                break;
                            case 7: //Thunder
                                limit_vanguard_attack(true);
                                break;
                            case 8: //Typhoon
                                limit_vanguard_attack(true);
                                break;
                            case 9: //Blaze
                                limit_vanguard_attack(true);
                                break;
                            case 20:        // Metal
                                limit_vanguard_attack(true);
                                break;
                            case 21:        // Volcanic
                                limit_vanguard_attack(true);
                                break;
                            default:
                                vanguard_standard_attack(true);
                                break;
                        }
                    }
                    else
                    {
                        vanguard_standard_attack(true);
                    }
                    break;
                // Any class other than 1, 2 or 3, including the class 4 that reach treats as the
                // avatar, shows no attack boxes.
                default:
                    //avatar doesnt do anything for the time being
                    noReach();
                    break;
            }
        }
        else
        {
            // Enemy mirror, with el2 kept as the raw box code and the same case lists as the
            // team-1 side.
            int el2 = boxes_element[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]];
            switch ((int)enemystats[selected_Beast_Number][(int)Stats.PLAYER_TYPE])
            {
                case 1:
                    if (el2 != enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])
                    {
                        //independent variable box_terrain for each beast selected
                        switch (boxes_element[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]])
                        {
                            case 5: //Frost
                                limit_colossus_attack(false);
                                break;
                            case 6: //Flower
                                limit_colossus_attack(false);
                                break;
                            case 7: //Thunder
                                limit_colossus_attack(false);
                                break;
                            case 8: //Typhoon
                                limit_colossus_attack(false);
                                break;
                            case 9: //Blaze
                                limit_colossus_attack(false);
                                break;
                            case 20:        // Metal
                                limit_colossus_attack(false);
                                break;
                            case 21:        // Volcanic
                                limit_colossus_attack(false);
                                break;
                            default:
                                // NORMAL MODE COLOSSUS
                                colossus_standard_attack(false);
                                break;
                        }
                    }
                    else
                    {
                        //NORMAL MODE COLOSSUS
                        colossus_standard_attack(false);
                    }
                    break;
                case 2:
                    if (el2 != enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])
                    {
                        //independent variable box_terrain for each beast selected
                        switch (boxes_element[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]])
                        {
                            case 5: //Frost
                                limit_ranger_attack(false);
                                break;
                            case 6: //Flower
                                limit_ranger_attack(false);
                                break;
                            case 7: //Thunder
                                limit_ranger_attack(false);
                                break;
                            case 8: //Typhoon
                                limit_ranger_attack(false);
                                break;
                            case 9: //Blaze
                                limit_ranger_attack(false);
                                break;
                            case 12:
                                increase_ranger_attack(false);
                                break;
                            case 20:        // Metal
                                limit_ranger_attack(false);
                                break;
                            case 21:        // Volcanic
                                limit_ranger_attack(false);
                                break;
                            default:
                                ranger_standard_attack(false);
                                break;
                        }
                    }
                    else
                    {
                        ranger_standard_attack(false);
                    }
                    break;
                case 3:
                    if (el2 != enemystats[selected_Beast_Number][(int)Stats.ELEMENT_TYPE])
                    {
                        //independent variable box_terrain for each beast selected
                        switch (boxes_element[enemyColumn[selected_Beast_Number]][enemyRow[selected_Beast_Number]])
                        {
                            case 5: //Frost
                                limit_vanguard_attack(false);
                                break;
                            case 6: //Flower
                                limit_vanguard_attack(false);
                                break;
                            case 7: //Thunder
                                limit_vanguard_attack(false);
                                break;
                            case 8: //Typhoon
                                limit_vanguard_attack(false);
                                break;
                            case 9: //Blaze
                                limit_vanguard_attack(false);
                                break;
                            case 20:        // Metal
                                limit_vanguard_attack(false);
                                break;
                            case 21:        // Volcanic
                                limit_vanguard_attack(false);
                                break;
                            default:
                                vanguard_standard_attack(false);
                                break;
                        }
                    }
                    else
                    {
                        vanguard_standard_attack(false);
                    }
                    break;
                default:
                    //avatar doesnt do anything for the time being
                    noReach();
                    break;
            }
        }
    }
    /// <summary>
    /// Toggles terrain_attack. Turning it on draws the attack range; turning it off blanks every
    /// box. Each press flips the flag whatever the board currently shows, so two presses in a row
    /// leave the board fully blank.
    /// </summary>
    public void TerrainAttackPressed()
    {
        if (!terrain_attack)
        {
            terrain_attack = true;
            attackRange();
        }
        else
        {
            terrain_attack = false;
            noReach();
        }
    }
    /// <summary>
    /// Sends Blank to all 100 boxes and zeroes every boxes_el entry. Unlike the pattern helpers it
    /// calls neither show_or_blockReachOfMove nor blockedPath, and it needs no selected beast.
    /// </summary>
    private void noReach()
    {
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                boxes[i][j].SendMessage("changeColour", "Blank");
                boxes_el[i][j] = 0;
            }//for j
        }//for i
    }
}
