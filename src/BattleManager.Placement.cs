/*
 * Places the unit described by selectWBstats on a clicked board cell: for the player side when
 * player is true, and for the enemy side otherwise. The clicked collider's world x and z are
 * scaled to grid indices. The cell must hold no unit of either team and be marked 1 in boxes_el;
 * then the unit type and element choose which prefab is instantiated 10 units above the cell. Each
 * side keeps parallel state indexed by its counter (numWB or numEn): the spawned object, its
 * animation child, a copied stats array, and its row and column. Placing a unit consumes
 * selectWBstats and advances the counter, so a new selection must be set before the next call can
 * place anything.
 */
using UnityEngine;

public partial class BattleManager : MonoBehaviour {

    /// <summary>
    /// Takes the collider of a clicked cell and returns nothing. Nothing happens unless
    /// selectWBstats is non-null, so every placement needs a fresh selection first. The player flag
    /// at call time alone decides which lists, stats tables and counter are written.
    /// </summary>
    private void situateCharacters(Collider hit){ //coloca os weebeasts escolhidos nas casas, dependendo do player
        // World positions are divided by 10 and rounded to get grid indices, so cells are expected
        // to sit 10 units apart. A cell at z = 70 gives 7. Mathf.Round sends exact halves to the
        // even integer, so z = 25 gives 2, not 3.
        int hitZ = (int)Mathf.Round(hit.transform.position.z/10); //coordenada x no grid de jogo
        // The x-derived index is computed the same way: x = 30 and x = 34 both give 3, while x =
        // 36 gives 4.
        int hitX = (int)Mathf.Round(hit.transform.position.x/10); //coordenada z no grid de jogo


        // Both flags start false and are handed by ref to the two team checks below. Placement
        // goes ahead only if both are still false after those calls.
        bool playerOnBox = false; //verifica se não há nenhum weebeast na casa em cujo object collider foi clicado
        bool enemyOnBox = false;  //verifica se não há nenhum enemy na casa em cujo object collider foi clicado

        // Player-side placement. When selectWBstats is null neither this branch nor the enemy
        // branch runs, so a click with no pending selection is ignored.
        if(player && selectWBstats != null){ 
            // Both teams are checked, so a player unit cannot be put on a cell that already holds
            // a unit from either side.
            someTeam1(hit.collider, ref playerOnBox);
            someTeam2(hit.collider, ref enemyOnBox); //verifica se há algum inimigo nessa casa
           
            // boxes_el is indexed by the x-derived index first, then the z-derived one. Only cells
            // holding exactly 1 accept a unit, so any other value blocks placement even on an
            // empty cell. An index outside the array would throw here, before anything is spawned.
            if(!enemyOnBox && !playerOnBox && (boxes_el[hitX][hitZ] == 1)){ //se estiver tudo desocupado e for a casa selecionada, a casa passa a ocupada
                // The spawn point is the cell's own position lifted 10 units on y. Because x and z
                // are unchanged, the row and column stored later equal hitZ and hitX.
                Vector3 pos = hit.transform.position + new Vector3(0, 10, 0);
                // The class value is stored as a float in the stats array and is truncated to int
                // here. Values 1, 2 and 3 spawn a prefab chosen by element, 4 goes to
                // instantiateAvatar, and any other value spawns nothing.
                switch ((int)selectWBstats[(int)Stats.PLAYER_TYPE]) {
                case 1: //caso Colossus
                    // The element value, also truncated from float, picks one of seven prefabs. An
                    // element outside 1 to 7 reaches default and adds nothing to weebeasts.
                    switch ((int)selectWBstats[(int)Stats.ELEMENT_TYPE]) {
                    case 1: //caso Colossus de fogo
                        // Add appends at the end of weebeasts, and the following lines read the
                        // new object back at index numWB. So the list must hold exactly numWB
                        // entries before this call for that index to be the fresh clone.
                        weebeasts.Add((GameObject)Instantiate(FireColossus, pos, Quaternion.identity));
                        // Only direct children of the clone are scanned. Unity names an
                        // instantiated copy after its prefab plus "(Clone)", so a prefab named P
                        // yields a clone named P(Clone), and the child named P is the one chosen.
                        // If no child matches, the slot keeps its old value; if several match, the
                        // last one wins.
                        foreach (Transform child in weebeasts[numWB].transform)
                        {
                            // The comparison uses the clone's current name, so it works only while
                            // that name is still the automatic one given by Instantiate.
                            if (child.name + "(Clone)" == weebeasts[numWB].name)
                            {
                                // weebeastsAnimNodes is written by index, not appended, so it must
                                // already be long enough to hold index numWB.
                                weebeastsAnimNodes[numWB] = child.gameObject;
                            }

                        }
                        // The rename has to come after the child search. Once the clone is called,
                        // say, colossus2, the name comparison above can no longer match. The
                        // number is the slot index, so numWB = 2 gives colossus2.
                        weebeasts[numWB].name = "colossus" + numWB;
                        break;

                    case 2: //caso Colossus de grama
                        // This case runs the same spawn, child search and rename as the fire case,
                        // with the grass prefab. Each element case repeats these steps in that
                        // order.
                        weebeasts.Add((GameObject)Instantiate(GrassColossus, pos, Quaternion.identity));
                        foreach (Transform child in weebeasts[numWB].transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[numWB].name)
                            {
                                weebeastsAnimNodes[numWB] = child.gameObject;
                            }

                        }
                        weebeasts[numWB].name = "colossus" + numWB;
                        break;

                    case 3: //caso Colossus de agua
                        // Every element case instantiates with Quaternion.identity, so each unit
                        // starts unrotated whatever its element.
                        weebeasts.Add((GameObject)Instantiate(WaterColossus, pos, Quaternion.identity));
                        foreach (Transform child in weebeasts[numWB].transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[numWB].name)
                            {
                                weebeastsAnimNodes[numWB] = child.gameObject;
                            }

                        }
                        weebeasts[numWB].name = "colossus" + numWB;
                        break;

                    case 4: //caso colossus de terra
                        weebeasts.Add((GameObject)Instantiate(EarthColossus, pos, Quaternion.identity));
                        foreach (Transform child in weebeasts[numWB].transform)
                        {

                            if (child.name + "(Clone)" == weebeasts[numWB].name)
                            {
                                weebeastsAnimNodes[numWB] = child.gameObject;
                            }

                        }
                        // All seven Colossus cases share one name prefix, so the element cannot be
                        // read from the object name. It is kept only in the stats copied further
                        // down.
                        weebeasts[numWB].name = "colossus" + numWB;
                        break;

                    case 5: //caso colossus de vento
                        // Like every case, this uses the shared pos, so the 10-unit height offset
                        // is the same for every class and element.
                        weebeasts.Add((GameObject)Instantiate(WindColossus, pos, Quaternion.identity));
                        foreach (Transform child in weebeasts[numWB].transform)
                        {

                            if (child.name + "(Clone)" == weebeasts[numWB].name)
                            {
                                weebeastsAnimNodes[numWB] = child.gameObject;
                            }

                        }
                        weebeasts[numWB].name = "colossus" + numWB;
                        break;

                    case 6: //caso Colossus de neve
                        weebeasts.Add((GameObject)Instantiate(SnowColossus, pos, Quaternion.identity));

                        foreach (Transform child in weebeasts[numWB].transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[numWB].name)
                            {
                                weebeastsAnimNodes[numWB] = child.gameObject;
                            }

                        }
                        // Player Colossus names use the lower-case prefix colossus, while the
                        // enemy side uses Colossus_Team2_. Objects of both teams in the same slot
                        // therefore get different names, for example colossus0 and
                        // Colossus_Team2_0.
                        weebeasts[numWB].name = "colossus" + numWB;
                        break;

                    case 7: //caso Colossus de escuridão
                        weebeasts.Add((GameObject)Instantiate(DarkColossus, pos, Quaternion.identity));

                        foreach (Transform child in weebeasts[numWB].transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[numWB].name)
                            {
                                weebeastsAnimNodes[numWB] = child.gameObject;
                            }

                        }
                        weebeasts[numWB].name = "colossus" + numWB;
                        break;

                    default:
                        break;
                    }
                    // This break leaves the class switch after the inner element switch has run.
                    // C# does not allow falling through into the Ranger case.
                    break;

                // Rangers use the same element numbering, 1 to 7, as Colossi. Only the prefab set
                // and the name prefix Ranger differ.
                case 2: //caso Ranger
                    switch ((int)selectWBstats[(int)Stats.ELEMENT_TYPE])
                    {
                        case 1: //caso Ranger de fogo
                            // Each Ranger case repeats the Colossus sequence: append, find the
                            // animation child while the (Clone) name is intact, then rename.
                            weebeasts.Add((GameObject)Instantiate(FireRanger, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            // The class name keeps its capital here, so slot 4 becomes Ranger4.
                            weebeasts[numWB].name = "Ranger" + numWB;
                                break;

                        case 2: //caso Ranger de grama
                            weebeasts.Add((GameObject)Instantiate(GrassRanger, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            weebeasts[numWB].name = "Ranger" + numWB;
                                break;

                        case 3: //caso Ranger de agua
                            weebeasts.Add((GameObject)Instantiate(WaterRanger, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            weebeasts[numWB].name = "Ranger" + numWB;
                                break;

                        case 4: //caso Ranger de terra
                            weebeasts.Add((GameObject)Instantiate(EarthRanger, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            weebeasts[numWB].name = "Ranger" + numWB;
                                break;

                        case 5: //caso Ranger de vento
                            weebeasts.Add((GameObject)Instantiate(WindRanger, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            weebeasts[numWB].name = "Ranger" + numWB;
                                break;

                        case 6: //caso Ranger de neve
                            weebeasts.Add((GameObject)Instantiate(SnowRanger, pos, Quaternion.identity));

                            foreach (Transform child in weebeasts[numWB].transform)
                            {
                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            weebeasts[numWB].name = "Ranger" + numWB;
                                break;

                    case 7: //caso Ranger de escuridão
                        weebeasts.Add((GameObject)Instantiate(DarkRanger, pos, Quaternion.identity));

                            foreach (Transform child in weebeasts[numWB].transform)
                        {

                            if (child.name + "(Clone)" == weebeasts[numWB].name)
                            {
                                weebeastsAnimNodes[numWB] = child.gameObject;
                            }

                        }
                        weebeasts[numWB].name = "Ranger" + numWB;
                            break;

                        default:
                                break;
                    }
                    break;
                // Vanguards again use element values 1 to 7, with their own prefabs and the prefix
                // Vanguard.
                case 3: //caso Vanguard
                        switch ((int)selectWBstats[(int)Stats.ELEMENT_TYPE])
                        {
                        case 1: //caso Vanguard de fogo
                            weebeasts.Add((GameObject)Instantiate(FireVanguard, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            // Slot 0 becomes Vanguard0. The suffix is the slot number, not a count
                            // per class, and numWB advances after each placement, so successive
                            // player units get different suffixes.
                            weebeasts[numWB].name = "Vanguard" + numWB;
                            break;

                        case 2: //caso Vanguard de grama
                            weebeasts.Add((GameObject)Instantiate(GrassVanguard, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            weebeasts[numWB].name = "Vanguard" + numWB;
                            break;

                        case 3: //caso Vanguard de agua
                            weebeasts.Add((GameObject)Instantiate(WaterVanguard, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            weebeasts[numWB].name = "Vanguard" + numWB;
                            break;

                        case 4: //caso Vanguard de terra
                            weebeasts.Add((GameObject)Instantiate(EarthVanguard, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            weebeasts[numWB].name = "Vanguard" + numWB;
                            break;

                        case 5: //caso Vanguard de vento
                            weebeasts.Add((GameObject)Instantiate(WindVanguard, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            weebeasts[numWB].name = "Vanguard" + numWB;
                            break;

                        case 6: //caso Vanguard de neve
                            weebeasts.Add((GameObject)Instantiate(SnowVanguard, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            weebeasts[numWB].name = "Vanguard" + numWB;
                            break;

                        case 7: //caso Vanguard de escuridão
                            weebeasts.Add((GameObject)Instantiate(DarkVanguard, pos, Quaternion.identity));

                                foreach (Transform child in weebeasts[numWB].transform)
                            {

                                if (child.name + "(Clone)" == weebeasts[numWB].name)
                                {
                                    weebeastsAnimNodes[numWB] = child.gameObject;
                                }

                            }
                            weebeasts[numWB].name = "Vanguard" + numWB;
                            break;

                        default:
                            break;
                        }
                    break;
                case 4: //caso Avatar
                        // No prefab is spawned in this switch for the Avatar; instantiateAvatar
                        // receives the spawn point and the current slot numWB. The code below
                        // reads weebeasts[numWB] right afterwards, so that entry must exist when
                        // the call returns.
                        instantiateAvatar(pos, numWB);
                    break;

                default:
                        break;
                }

                // The PERSON type takes the else branch. Besides recording stats, that branch
                // swaps the selection UI for the done button and does not test the nine-unit
                // count.
                if (((int)selectWBstats[(int)Stats.PLAYER_TYPE]) != (int)PlayerType.PERSON)
                {
                    // Stats, grid position and the counter are recorded only when the slot holds
                    // an object.
                    if (weebeasts[numWB] != null)
                    {
                        // A fresh 9-element array per slot keeps each unit's stats apart from
                        // selectWBstats, which is cleared just after. CopyTo throws if
                        // selectWBstats has more than 9 entries, and leaves trailing zeros if it
                        // has fewer.
                        stats[numWB] = new float[9]; //inicializa o array stats[numWB]
                        selectWBstats.CopyTo(stats[numWB], 0);
                        // Because pos keeps the hit cell's x and z, this row equals hitZ and the
                        // next column equals hitX. A cell at x = 30, z = 70 stores row 7 and
                        // column 3.
                        teamRow[numWB] = (int)Mathf.Round(weebeasts[numWB].transform.position.z / 10); //coordenada x no grid de jogo do weebeast naquela casa criado
                        teamColumn[numWB] = (int)Mathf.Round(weebeasts[numWB].transform.position.x / 10);//coordenada z no grid de jogo do weebeast naquela casa criado
                        // Clearing the selection ends placement for this pick. The next call fails
                        // the selectWBstats != null test until a new unit is chosen.
                        selectWBstats = null; //zera o array de stats criado para o weebeast em cada classe
                        // numWB is both the count of placed player units and the index of the next
                        // free slot in weebeasts, weebeastsAnimNodes, stats, teamRow and
                        // teamColumn.
                        numWB = numWB + 1; //indica que mais um weebeast foi posicionado em campo
                        // When the ninth unit is placed, numWB reaches 9 and both selection panels
                        // are hidden, found by their root paths.
                        if (numWB >= 9) //se todos os weebeasts disponíveis jáforam posicionados
                        {
                            // A name with a leading slash makes GameObject.Find look only among
                            // root objects, and Find never returns inactive objects.
                            GameObject something = GameObject.Find("/Z - 2D UI"); //procurar o objeto UI no jogo, para poder desativá-lo
                            something.SetActive(false); //Desativa os UI de escolher o weebeast após todos eles terem sido selecionados
                            something = GameObject.Find("/Z - View UI"); //procurar o objeto UI no jogo, para poder desativá-lo
                            something.SetActive(false); //Desativa os UI do ViewUI
                        }
                    }
                }
                else //se for o Avatar, o player tem que escolher o botão de finalizar turno
                {
                    // The lookup follows the full hierarchy path, so the button must stay exactly
                    // at this place in the scene to be found.
                    GameObject genericButton = GameObject.Find("/UI Root/Camera/Anchor/Panel/Button - Avatar"); //desativa os botões de generico do UI e ativa o botão de finalizar o turno
                genericButton.SetActive(false);
                // doneButton is held in a field rather than looked up. That lets it be activated
                // while inactive, which GameObject.Find could not do because it skips inactive
                // objects.
                doneButton.SetActive(true);

                    GameObject something = GameObject.Find("/Z - 2D UI"); //procurar o objeto UI no jogo, para poder desativá-lo
                    // The null test lets this part run even after the panels were already hidden,
                    // since Find does not return inactive objects.
                    if (something != null)
                    {
                        something.SetActive(false); //Desativa os UI de escolher o weebeast após a escolha do Avatar
                        something = GameObject.Find("/Z - View UI"); //procurar o objeto UI no jogo, para poder desativá-lo
                        something.SetActive(false); //Desativa os UI do ViewUI
                    }

                    // Stats and grid position are copied as in the ordinary-unit branch. numWB
                    // still advances, so the avatar uses a regular slot, but this branch does not
                    // compare numWB with 9.
                    stats[numWB] = new float[9]; //inicializa o array stats[numWB]
                selectWBstats.CopyTo(stats[numWB], 0);
                    teamRow[numWB] = (int)Mathf.Round(weebeasts[numWB].transform.position.z / 10); //coordenada x no grid de jogo do weebeast naquela casa criado
                teamColumn[numWB] = (int)Mathf.Round(weebeasts[numWB].transform.position.x / 10);//coordenada z no grid de jogo do weebeast naquela casa criado
                    selectWBstats = null; //zera o array de stats criado para o weebeast em cada classe
                    numWB = numWB + 1; //indica que mais um weebeast foi posicionado em campo
            }
            }  
        }
    
        else if(!player && selectWBstats != null){ //para a enemyAI
            // The two team checks run in the opposite order from the player side. Either way, both
            // flags must stay false for placement to happen.
            someTeam2(hit.collider, ref enemyOnBox); //verifica se há algum inimigo nessa casa
            someTeam1(hit.collider, ref playerOnBox); //verifica se há algum inimigo nessa casa
            // The same free-cell test and boxes_el value 1 apply as for the player, so both sides
            // can only use cells marked 1 at the time of the call.
            if( !enemyOnBox && !playerOnBox && (boxes_el[hitX][hitZ] == 1)){ //se estiver tudo desocupado e for a casa selecionada, a casa passa a ocupada
                    // Enemies spawn at the same height of 10 units above the cell.
                    Vector3 pos = hit.transform.position + new Vector3(0, 10, 0);
                // Class and element choose the prefab exactly as on the player side. Only the
                // destination lists and name prefixes differ.
                switch((int)selectWBstats[(int)Stats.PLAYER_TYPE]) {
                        case 1: //caso Colossus
                                switch((int)selectWBstats[(int)Stats.ELEMENT_TYPE]) {
                                    case 1: //caso Colossus de fogo
                                            // enemies must hold exactly numEn entries before Add
                                            // for enemies[numEn] to be the new clone.
                                            enemies.Add((GameObject)Instantiate(FireColossus, pos, Quaternion.identity));

                                            // As on the player side, the animation child is the
                                            // direct child whose name plus "(Clone)" equals the
                                            // clone's automatic name. It must be found before the
                                            // rename below.
                                            foreach (Transform child in enemies[numEn].transform)
                                            {

                                                if (child.name + "(Clone)" == enemies[numEn].name)
                                                {
                                                    enemiesAnimNodes[numEn] = child.gameObject;
                                                }

                                            }

                                            // Enemy names carry Team2 and the slot, so numEn = 0
                                            // gives Colossus_Team2_0. This keeps them apart from
                                            // player names such as colossus0.
                                            enemies[numEn].name = "Colossus_Team2_" + numEn;
                                            break;

                                    case 2: //caso Colossus de grama
                                            // Like every enemy case, the grass case runs the child
                                            // search before the rename.
                                            enemies.Add((GameObject)Instantiate(GrassColossus, pos, Quaternion.identity));

                                            foreach (Transform child in enemies[numEn].transform)
                                            {

                                                if (child.name + "(Clone)" == enemies[numEn].name)
                                                {
                                                    enemiesAnimNodes[numEn] = child.gameObject;
                                                }

                                            }

                                            enemies[numEn].name = "Colossus_Team2_" + numEn;
                                            break;

                                    case 3: //caso Colossus de agua
                                            enemies.Add((GameObject)Instantiate(WaterColossus, pos, Quaternion.identity));

                                            foreach (Transform child in enemies[numEn].transform)
                                            {

                                                if (child.name + "(Clone)" == enemies[numEn].name)
                                                {
                                                    enemiesAnimNodes[numEn] = child.gameObject;
                                                }

                                            }

                                            enemies[numEn].name = "Colossus_Team2_" + numEn;
                                            break;

                                    case 4: //caso colossus de terra
                                            enemies.Add((GameObject)Instantiate(EarthColossus, pos, Quaternion.identity));

                                            foreach (Transform child in enemies[numEn].transform)
                                            {

                                                if (child.name + "(Clone)" == enemies[numEn].name)
                                                {
                                                    enemiesAnimNodes[numEn] = child.gameObject;
                                                }

                                            }

                                            enemies[numEn].name = "Colossus_Team2_" + numEn;
                                            break;

                                    case 5: //caso colossus de vento
                                            enemies.Add((GameObject)Instantiate(WindColossus, pos, Quaternion.identity));

                                            foreach (Transform child in enemies[numEn].transform)
                                            {

                                                if (child.name + "(Clone)" == enemies[numEn].name)
                                                {
                                                    enemiesAnimNodes[numEn] = child.gameObject;
                                                }

                                            }

                                            enemies[numEn].name = "Colossus_Team2_" + numEn;
                                            break;

                                    case 6: //caso Colossus de neve
                                        enemies.Add((GameObject)Instantiate(SnowColossus, pos, Quaternion.identity));

                                        foreach (Transform child in enemies[numEn].transform)
                                        {

                                            if (child.name + "(Clone)" == enemies[numEn].name)
                                            {
                                                enemiesAnimNodes[numEn] = child.gameObject;
                                            }

                                        }

                                        enemies[numEn].name = "Colossus_Team2_" + numEn;
                                        break;

                                    case 7: //caso Colossus de escuridão
                                        enemies.Add((GameObject)Instantiate(DarkColossus, pos, Quaternion.identity));

                                        foreach (Transform child in enemies[numEn].transform)
                                        {

                                            if (child.name + "(Clone)" == enemies[numEn].name)
                                            {
                                                enemiesAnimNodes[numEn] = child.gameObject;
                                            }

                                        }

                                        enemies[numEn].name = "Colossus_Team2_" + numEn;
                                        break;

                                    default:
                                        break;
                            }
                            // This break leaves the enemy class switch once an element case has
                            // run.
                            break;

                        // Enemy Rangers use element values 1 to 7, as Colossi do.
                        case 2: //caso Ranger
                            switch ((int)selectWBstats[(int)Stats.ELEMENT_TYPE])
                            {
                                    case 1: //caso Ranger de fogo
                                            enemies.Add((GameObject)Instantiate(FireRanger, pos, Quaternion.identity));

                                            foreach (Transform child in enemies[numEn].transform)
                                            {

                                                if (child.name + "(Clone)" == enemies[numEn].name)
                                                {
                                                    enemiesAnimNodes[numEn] = child.gameObject;
                                                }

                                            }

                                            // Enemy Ranger names follow the same pattern, for
                                            // example Ranger_Team2_3 for slot 3.
                                            enemies[numEn].name = "Ranger_Team2_" + numEn;
                                            break;

                                    case 2: //caso Ranger de grama
                                            enemies.Add((GameObject)Instantiate(GrassRanger, pos, Quaternion.identity));

                                            foreach (Transform child in enemies[numEn].transform)
                                            {

                                                if (child.name + "(Clone)" == enemies[numEn].name)
                                                {
                                                    enemiesAnimNodes[numEn] = child.gameObject;
                                                }

                                            }

                                            enemies[numEn].name = "Ranger_Team2_" + numEn;
                                            break;

                                    case 3: //caso Ranger de agua
                                            enemies.Add((GameObject)Instantiate(WaterRanger, pos, Quaternion.identity));

                                            foreach (Transform child in enemies[numEn].transform)
                                            {
                                                if (child.name + "(Clone)" == enemies[numEn].name)
                                                {
                                                    enemiesAnimNodes[numEn] = child.gameObject;
                                                }

                                            }

                                            enemies[numEn].name = "Ranger_Team2_" + numEn;
                                            break;

                                    case 4: //caso Ranger de terra
                                            enemies.Add((GameObject)Instantiate(EarthRanger, pos, Quaternion.identity));

                                            foreach (Transform child in enemies[numEn].transform)
                                            {

                                                if (child.name + "(Clone)" == enemies[numEn].name)
                                                {
                                                    enemiesAnimNodes[numEn] = child.gameObject;
                                                }

                                            }

                                            enemies[numEn].name = "Ranger_Team2_" + numEn;
                                            break;

                                    case 5: //caso Ranger de vento
                                            enemies.Add((GameObject)Instantiate(WindRanger, pos, Quaternion.identity));

                                            foreach (Transform child in enemies[numEn].transform)
                                            {

                                                if (child.name + "(Clone)" == enemies[numEn].name)
                                                {
                                                    enemiesAnimNodes[numEn] = child.gameObject;
                                                }

                                            }

                                            enemies[numEn].name = "Ranger_Team2_" + numEn;
                                            break;

                                    case 6: //caso Ranger de neve
                                        enemies.Add((GameObject)Instantiate(SnowRanger, pos, Quaternion.identity));

                                        foreach (Transform child in enemies[numEn].transform)
                                        {

                                            if (child.name + "(Clone)" == enemies[numEn].name)
                                            {
                                                enemiesAnimNodes[numEn] = child.gameObject;
                                            }

                                        }

                                        enemies[numEn].name = "Ranger_Team2_" + numEn;
                                        break;

                                    case 7: //caso Ranger de escuridão
                                        enemies.Add((GameObject)Instantiate(DarkRanger, pos, Quaternion.identity));

                                        foreach (Transform child in enemies[numEn].transform)
                                        {

                                            if (child.name + "(Clone)" == enemies[numEn].name)
                                            {
                                                enemiesAnimNodes[numEn] = child.gameObject;
                                            }

                                        }

                                        enemies[numEn].name = "Ranger_Team2_" + numEn;
                                        break;

                                    default:
                                        break;
                            }
                            break;
                        // Enemy Vanguards use the same seven element values as the other classes.
                        case 3: //caso Vanguard
                        switch ((int)selectWBstats[(int)Stats.ELEMENT_TYPE])
                        {
                            case 1: //caso Vanguard de fogo
                                    enemies.Add((GameObject)Instantiate(FireVanguard, pos, Quaternion.identity));

                                            foreach (Transform child in enemies[numEn].transform)
                                            {

                                                if (child.name + "(Clone)" == enemies[numEn].name)
                                                {
                                                    enemiesAnimNodes[numEn] = child.gameObject;
                                                }

                                            }

                                            // For slot 5 this gives Vanguard_Team2_5.
                                            enemies[numEn].name = "Vanguard_Team2_" + numEn;
                                        break;

                                case 2: //caso Vanguard de grama
                                        enemies.Add((GameObject)Instantiate(GrassVanguard, pos, Quaternion.identity));

                                        foreach (Transform child in enemies[numEn].transform)
                                        {

                                            if (child.name + "(Clone)" == enemies[numEn].name)
                                            {
                                                enemiesAnimNodes[numEn] = child.gameObject;
                                            }

                                        }

                                        enemies[numEn].name = "Vanguard_Team2_" + numEn;
                                        break;

                                case 3: //caso Vanguard de agua
                                        enemies.Add((GameObject)Instantiate(WaterVanguard, pos, Quaternion.identity));

                                        foreach (Transform child in enemies[numEn].transform)
                                        {

                                            if (child.name + "(Clone)" == enemies[numEn].name)
                                            {
                                                enemiesAnimNodes[numEn] = child.gameObject;
                                            }

                                        }

                                        enemies[numEn].name = "Vanguard_Team2_" + numEn;
                                        break;

                                case 4: //caso Vanguard de terra
                                        enemies.Add((GameObject)Instantiate(EarthVanguard, pos, Quaternion.identity));

                                        foreach (Transform child in enemies[numEn].transform)
                                        {

                                            if (child.name + "(Clone)" == enemies[numEn].name)
                                            {
                                                enemiesAnimNodes[numEn] = child.gameObject;
                                            }

                                        }

                                        enemies[numEn].name = "Vanguard_Team2_" + numEn;
                                        break;

                                case 5: //caso Vanguard de vento
                                        enemies.Add((GameObject)Instantiate(WindVanguard, pos, Quaternion.identity));

                                        foreach (Transform child in enemies[numEn].transform)
                                        {

                                            if (child.name + "(Clone)" == enemies[numEn].name)
                                            {
                                                enemiesAnimNodes[numEn] = child.gameObject;
                                            }

                                        }

                                        enemies[numEn].name = "Vanguard_Team2_" + numEn;
                                        break;

                                case 6: //caso Vanguard de neve
                                    enemies.Add((GameObject)Instantiate(SnowVanguard, pos, Quaternion.identity));

                                    foreach (Transform child in enemies[numEn].transform)
                                    {

                                        if (child.name + "(Clone)" == enemies[numEn].name)
                                        {
                                            enemiesAnimNodes[numEn] = child.gameObject;
                                        }

                                    }

                                    enemies[numEn].name = "Vanguard_Team2_" + numEn;
                                    break;

                                case 7: //caso Vanguard de escuridão
                                    enemies.Add((GameObject)Instantiate(DarkVanguard, pos, Quaternion.identity));

                                    foreach (Transform child in enemies[numEn].transform)
                                    {

                                        if (child.name + "(Clone)" == enemies[numEn].name)
                                        {
                                            enemiesAnimNodes[numEn] = child.gameObject;
                                        }

                                    }

                                    enemies[numEn].name = "Vanguard_Team2_" + numEn;
                                    break;

                                default:
                                    break;
                        }
                            break;
                        case 4: //caso Avatar
                                // The enemy Avatar gets numEn as its slot. The code below then
                                // reads enemies[numEn], so that entry must exist when
                                // instantiateAvatar returns.
                                instantiateAvatar(pos, numEn);
                            break;

                        default:
                                break;
                }

                    // This is the same split as on the player side: ordinary units only record
                    // stats and count, while PERSON also changes the UI.
                    if ((int)selectWBstats[(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON)
                    {
                        // Each enemy gets its own 9-float copy, so the selection array can be
                        // cleared without losing the stats. CopyTo throws if the selection has
                        // more than 9 entries.
                        enemystats[numEn] = new float[9]; 
                            selectWBstats.CopyTo(enemystats[numEn], 0);
                        // Since pos keeps the cell's x and z, enemyRow equals hitZ and enemyColumn
                        // equals hitX. A cell at x = 50, z = 20 stores row 2 and column 5.
                        enemyRow[numEn] = (int)Mathf.Round(enemies[numEn].transform.position.z / 10); //coordenada x no grid de jogo do enemy naquela casa criado
                            enemyColumn[numEn] = (int)Mathf.Round(enemies[numEn].transform.position.x / 10);//coordenada z no grid de jogo do enemy naquela casa criado
                            // Clearing the selection stops a second enemy from being placed until
                            // a new selection is made.
                            selectWBstats = null; //zera o array de stats criado para o enemy em cada classe
                            // numEn counts placed enemies and is the next free slot in every enemy
                            // array and list.
                            numEn = numEn + 1; //indica que mais um enemy foi posicionado em campo
                            // Nine placed enemies hide the two selection panels, as nine player
                            // units do on the other side.
                            if (numEn >= 9) //se todos os enemies disponíveis jáforam posicionados
                            {
                                GameObject something = GameObject.Find("/Z - 2D UI"); //procurar o objeto UI no jogo, para poder desativá-lo
                                something.SetActive(false); //Desativa os UI de escolher o weebeast após todos eles terem sido selecionados
                                something = GameObject.Find("/Z - View UI"); //procurar o objeto UI no jogo, para poder desativá-lo
                                something.SetActive(false); //Desativa os UI do ViewUI
                            }
                    }
                    else //caso de jogar o avatar -> passa a ser obrigatório que o player reorganize a formação antes de começar a batalha
                    {
                        // The avatar button is looked up by its full hierarchy path, so it has to
                        // stay exactly there in the scene.
                        GameObject something = GameObject.Find("/UI Root/Camera/Anchor/Panel/Button - Avatar"); //procurar o button no jogo, para poder desativá-lo
                        something.SetActive(false); //Desativa o button de jogar Avatar item agora ela já foi escolhida
                        // doneButton is held in a field, so it can be switched on even while
                        // inactive.
                        doneButton.SetActive(true);

                        something = GameObject.Find("/Z - 2D UI"); //procurar o objeto UI no jogo, para poder desativá-lo
                        // The null test covers the case where the panels were already hidden,
                        // because Find skips inactive objects.
                        if (something != null)
                        {
                            something.SetActive(false); //Desativa os UI de escolher o weebeast após a escolha do Avatar
                            something = GameObject.Find("/Z - View UI"); //procurar o objeto UI no jogo, para poder desativá-lo
                            something.SetActive(false); //Desativa os UI do ViewUI
                        }

                            // The enemy avatar gets its stats and position recorded like any other
                            // enemy, in slot numEn.
                            enemystats[numEn] = new float[9]; 
                        selectWBstats.CopyTo(enemystats[numEn], 0);
                            enemyRow[numEn] = (int)Mathf.Round(enemies[numEn].transform.position.z / 10); //coordenada x no grid de jogo do enemy naquela casa criado
                        enemyColumn[numEn] = (int)Mathf.Round(enemies[numEn].transform.position.x / 10);//coordenada z no grid de jogo do enemy naquela casa criado
                            selectWBstats = null; //zera o array de stats criado para o enemy em cada classe
                            // numEn advances so the avatar uses a regular enemy slot. This branch
                            // does not compare numEn with 9, since the panels were already handled
                            // just above.
                            numEn = numEn + 1; //indica que mais um enemy foi posicionado em campo
                    }
                }
            }
        }
}
