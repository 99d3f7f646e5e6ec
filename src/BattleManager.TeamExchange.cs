/*
 * Exchanges each side's battle team with the remote peer over Photon and then spawns the received
 * first team on the board. send_stats runs on the sending peer: it ships entries 0 to count-1 of
 * its own team (stats plus grid column and row) one exchange_stats RPC at a time, then asks the
 * peer to run create_team1 or create_team2 and readyToBattle. On the receiving peer,
 * exchange_stats checks each slot with IsValidSlot and stores it into stats or enemystats, raising
 * numWB or numEn, so the later create call sees the full count. create_team1 then instantiates one
 * prefab per stats entry, chosen by its PLAYER_TYPE and ELEMENT_TYPE, and finally sends
 * change_currentstate back across the connection.
 */
using UnityEngine;

public partial class BattleManager : MonoBehaviour
{
    #region Weebeast-Communication
    /// <summary>
    /// The player flag picks the data. True sends stats, teamColumn and teamRow for numWB entries
    /// and requests create_team1. False sends enemystats, enemyColumn and enemyRow for numEn
    /// entries and requests create_team2. Within each, the master client addresses sendToOther and
    /// the other client addresses sendToMaster; the payload is identical either way.
    /// </summary>
    public void send_stats()
    {
        // Every RPC below goes through this view, so each string must match the name of a method
        // marked [RPC] on the receiving side; a rename that misses a string only fails at runtime.
        PhotonView myPhotonView = PhotonView.Get(this);
       
        if (player) //if the team has been set up, it sends it to its opponent
        {
            if (PhotonNetwork.isMasterClient)
            {
                // One RPC per entry, carrying index i so the receiver can fill the same slot. The
                // values at indices 0 to 4 travel first, then HEALTH, PLAYER_TYPE, ELEMENT_TYPE
                // and LEVEL, matching the st0 to st8 parameter order of exchange_stats.
                for (int i = 0; i < numWB; i++)
                {
                    myPhotonView.RPC("exchange_stats", sendToOther, i, stats[i][0], stats[i][1], stats[i][2], stats[i][3], stats[i][4], stats[i][(int)Stats.HEALTH], stats[i][(int)Stats.PLAYER_TYPE], stats[i][(int)Stats.ELEMENT_TYPE], stats[i][(int)Stats.LEVEL], teamColumn[i], teamRow[i]);

                }
                // Sent after the whole loop because create_team1 on the peer loops up to numWB,
                // which counts only entries it has already stored; this relies on the peer
                // handling these RPCs in the order they are sent, otherwise a partial team would
                // spawn.
                myPhotonView.RPC("create_team1", sendToOther); //create its own team which is 1
                // Requested after the create call, so the peer hears it only once its copy of this
                // team has been asked for.
                myPhotonView.RPC("readyToBattle", sendToOther);
            }
            else
            {
                // Same payload and order as the master branch; only the target differs.
                for (int i = 0; i < numWB; i++)
                {
                    myPhotonView.RPC("exchange_stats", sendToMaster, i, stats[i][0], stats[i][1], stats[i][2], stats[i][3], stats[i][4], stats[i][(int)Stats.HEALTH], stats[i][(int)Stats.PLAYER_TYPE], stats[i][(int)Stats.ELEMENT_TYPE], stats[i][(int)Stats.LEVEL], teamColumn[i], teamRow[i]);
                }
                myPhotonView.RPC("create_team1", sendToMaster); //creates its own team
                myPhotonView.RPC("readyToBattle", sendToMaster);
                
            }
        }
        else if(!player)
        {
            // Second-team branch: the enemy arrays and numEn take the place of the team arrays and
            // numWB, and the peer is asked for create_team2 instead of create_team1.
            if (PhotonNetwork.isMasterClient)
            {
                for (int i = 0; i < numEn; i++)
                {
                    myPhotonView.RPC("exchange_stats", sendToOther, i, enemystats[i][0], enemystats[i][1], enemystats[i][2], enemystats[i][3], enemystats[i][4], enemystats[i][(int)Stats.HEALTH], enemystats[i][(int)Stats.PLAYER_TYPE], enemystats[i][(int)Stats.ELEMENT_TYPE], enemystats[i][(int)Stats.LEVEL], enemyColumn[i], enemyRow[i]);

                }
                myPhotonView.RPC("create_team2", sendToOther); //create its own team which is 2
                myPhotonView.RPC("readyToBattle", sendToOther);
            }
            else
            {
                for (int i = 0; i < numEn; i++)
                {
                    myPhotonView.RPC("exchange_stats", sendToMaster, i, enemystats[i][0], enemystats[i][1], enemystats[i][2], enemystats[i][3], enemystats[i][4], enemystats[i][(int)Stats.HEALTH], enemystats[i][(int)Stats.PLAYER_TYPE], enemystats[i][(int)Stats.ELEMENT_TYPE], enemystats[i][(int)Stats.LEVEL], enemyColumn[i], enemyRow[i]);
                }
                myPhotonView.RPC("create_team2", sendToMaster); //creates its own team
                myPhotonView.RPC("readyToBattle", sendToMaster);

            }
        }
    }

    #endregion
    #region RPC-Calls
    /// <summary>
    /// Receives one slot sent by send_stats on the peer. The branch is inverted relative to the
    /// sender: a peer whose player is false stores into stats, teamColumn and teamRow, and a peer
    /// whose player is true stores into enemystats, enemyColumn and enemyRow. So both peers keep
    /// the first team in stats and the second in enemystats. A slot that fails IsValidSlot is
    /// dropped with no change to any array or count.
    /// </summary>
    [RPC]
    private void exchange_stats(int num, float st0, float st1, float st2, float st3, float st4, float st5, float st6, float st7, float st8, int column, int row)
    {
        // Overwritten on every call, so the console shows only the most recent step.
        GUIConsole.text = "Exchange";
        if (!player)
        {
            // Slots are capped by the shortest of the three arrays so that the writes below stay
            // in range in all of them; for example with stats of length 4 and teamColumn and
            // teamRow of length 3, num 3 is rejected.
            if (!IsValidSlot(num, numWB, Mathf.Min(stats.Length, teamColumn.Length, teamRow.Length), column, row))
            {
                return;
            }
            // A fresh nine-float array replaces whatever the slot held; the four Stats-indexed
            // writes need those enum values to lie between 0 and 8.
            stats[num] = new float[9];
            stats[num][0] = st0;
            stats[num][1] = st1;
            stats[num][2] = st2;
            stats[num][3] = st3;
            stats[num][4] = st4;
            stats[num][(int)Stats.HEALTH] = st5;
            stats[num][(int)Stats.PLAYER_TYPE] = st6;
            stats[num][(int)Stats.ELEMENT_TYPE] = st7;
            stats[num][(int)Stats.LEVEL] = st8;
            teamColumn[num] = column;
            teamRow[num] = row;
            // numWB counts accepted calls, not distinct indices, and create_team1 reads slots 0 to
            // numWB-1, so the sender's indices must run 0, 1, 2 and so on without gaps, as the
            // send_stats loop produces.
            numWB++;
        }
        else
        {
            // Mirror of the first branch for the second team, bounded by the enemy arrays and
            // counted in numEn.
            if (!IsValidSlot(num, numEn, Mathf.Min(enemystats.Length, enemyColumn.Length, enemyRow.Length), column, row))
            {
                return;
            }
            enemystats[num] = new float[9];
            enemystats[num][0] = st0;
            enemystats[num][1] = st1;
            enemystats[num][2] = st2;
            enemystats[num][3] = st3;
            enemystats[num][4] = st4;
            enemystats[num][(int)Stats.HEALTH] = st5;
            enemystats[num][(int)Stats.PLAYER_TYPE] = st6;
            enemystats[num][(int)Stats.ELEMENT_TYPE] = st7;
            enemystats[num][(int)Stats.LEVEL] = st8;
            enemyColumn[num] = column;
            enemyRow[num] = row;
            numEn++;
        }
    }

    /// <summary>
    /// True only when num indexes one of the slots, fewer than slots entries have been accepted so
    /// far, and column and row address an existing box, meaning column lies inside boxes, that
    /// inner array is non-null, and row lies inside it. Example with slots 3 and five columns of
    /// four boxes: num 2, count 2, column 4, row 3 passes; count 3 fails because the team is full;
    /// row 4 fails.
    /// </summary>
    private bool IsValidSlot(int num, int count, int slots, int column, int row)
    {
        return num >= 0 && num < slots && count < slots
            && column >= 0 && column < boxes.Length && boxes[column] != null
            && row >= 0 && row < boxes[column].Length;
    }

    /// <summary>
    /// Spawns the first team on this peer from stats, teamColumn and teamRow for entries 0 to
    /// numWB-1, so exchange_stats must have stored them first. New objects are appended to
    /// weebeasts but read back as weebeasts[i], which points at the right object only while
    /// weebeasts held exactly i objects before each entry. After the loop it tells the peer to
    /// advance with change_currentstate.
    /// </summary>
    [RPC]
    private void create_team1()
    {
        GUIConsole.text = "Create_team1";
        for (int i = 0; i < numWB; i++)
        {
            // Spawn point: x and z come from the grid at 10 units per cell, and only the height
            // comes from the box, raised by 10. Example: column 2, row 1 and a box at y 0 give
            // (20, 10, 10).
            float x = teamColumn[i] * 10;
           Vector3 location = boxes[teamColumn[i]][teamRow[i]].transform.position;
           Vector3 position = new Vector3(x, location.y + 10.0f , teamRow[i] * 10);

            // PLAYER_TYPE picks the family (1, 2 or 3 here, or PlayerType.PERSON below) and
            // ELEMENT_TYPE 1 to 7 picks the prefab; stats hold floats, so the element is cast to
            // int for the switch while the type is compared as a float.
            if (stats[i][(int)Stats.PLAYER_TYPE] == 1)
            {

                switch ((int)stats[i][(int)Stats.ELEMENT_TYPE])
                {
                    case 1:
                        weebeasts.Add((GameObject)Instantiate(FireColossus, position, Quaternion.identity)); //create_team
                        // Unity names a clone after its prefab with "(Clone)" appended, so this
                        // matches the child that carries the prefab's own name; a prefab X gives
                        // clone "X(Clone)" and matches child "X". If several children match the
                        // last wins, and if none match the slot keeps its old value. The lookup
                        // must run before the rename below, which removes the "(Clone)" suffix.
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "colossus" + i;
                        // The index suffix makes each object's name distinct, such as "colossus3",
                        // while the tag stays the bare family word shared by every colossus.
                        weebeasts[i].tag = "colossus";
                        break;

                    case 2:
                        weebeasts.Add((GameObject)Instantiate(GrassColossus, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "colossus" + i;
                        weebeasts[i].tag = "colossus";
                        break;

                    case 3:
                        weebeasts.Add((GameObject)Instantiate(WaterColossus, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "colossus" + i;
                        weebeasts[i].tag = "colossus";
                        break;

                    case 4:
                        weebeasts.Add((GameObject)Instantiate(EarthColossus, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "colossus" + i;
                        weebeasts[i].tag = "colossus";
                        break;

                    case 5:
                        weebeasts.Add((GameObject)Instantiate(WindColossus, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "colossus" + i;
                        weebeasts[i].tag = "colossus";
                        break;

                    case 6:
                        weebeasts.Add((GameObject)Instantiate(SnowColossus, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "colossus" + i;
                        weebeasts[i].tag = "colossus";
                        break;

                    case 7: //Dark type
                        weebeasts.Add((GameObject)Instantiate(DarkColossus, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "colossus" + i;
                        weebeasts[i].tag = "colossus";
                        break;
                    // An element outside 1 to 7 spawns nothing and adds no object for this entry.
                    default:
                        break;
                }
            }
            else if (stats[i][(int)Stats.PLAYER_TYPE] == 2)
            {

                // Same lookup, rename and tag pattern as the first family, using the ranger
                // prefabs, the name "ranger" plus the index and the tag "ranger".
                switch ((int)stats[i][(int)Stats.ELEMENT_TYPE])
                {
                    case 1:
                        weebeasts.Add((GameObject)Instantiate(FireRanger, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "ranger" + i;
                        weebeasts[i].tag = "ranger";
                        break;

                    case 2:
                        weebeasts.Add((GameObject)Instantiate(GrassRanger, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "ranger" + i;
                        weebeasts[i].tag = "ranger";
                        break;

                    case 3:
                        weebeasts.Add((GameObject)Instantiate(WaterRanger, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "ranger" + i;
                        weebeasts[i].tag = "ranger";
                        break;

                    case 4:
                        weebeasts.Add((GameObject)Instantiate(EarthRanger, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "ranger" + i;
                        weebeasts[i].tag = "ranger";
                        break;

                    case 5:
                        weebeasts.Add((GameObject)Instantiate(WindRanger, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "ranger" + i;
                        weebeasts[i].tag = "ranger";
                        break;

                    case 6:
                        weebeasts.Add((GameObject)Instantiate(SnowRanger, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "ranger" + i;
                        weebeasts[i].tag = "ranger";
                        break;

                    case 7: //Dark
                        weebeasts.Add((GameObject)Instantiate(DarkRanger, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "ranger" + i;
                        weebeasts[i].tag = "ranger";
                        break;
                    default:
                        break;
                }
            }
            else if (stats[i][(int)Stats.PLAYER_TYPE] == 3) //vanguard
            {
                // Same pattern again for the third family, with the vanguard prefabs, names and
                // tag.
                switch ((int)stats[i][(int)Stats.ELEMENT_TYPE])
                {
                    case 1:
                        weebeasts.Add((GameObject)Instantiate(FireVanguard, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "vanguard" + i;
                        weebeasts[i].tag = "vanguard";
                        break;

                    case 2:
                        weebeasts.Add((GameObject)Instantiate(GrassVanguard, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "vanguard" + i;
                        weebeasts[i].tag = "vanguard";
                        break;

                    case 3:
                        weebeasts.Add((GameObject)Instantiate(WaterVanguard, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "vanguard" + i;
                        weebeasts[i].tag = "vanguard";
                        break;

                    case 4:
                        weebeasts.Add((GameObject)Instantiate(EarthVanguard, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "vanguard" + i;
                        weebeasts[i].tag = "vanguard";
                        break;

                    case 5:
                        weebeasts.Add((GameObject)Instantiate(WindVanguard, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "vanguard" + i;
                        weebeasts[i].tag = "vanguard";
                        break;

                    case 6:
                        weebeasts.Add((GameObject)Instantiate(SnowVanguard, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "vanguard" + i;
                        weebeasts[i].tag = "vanguard";
                        break;

                    case 7: //dark
                        weebeasts.Add((GameObject)Instantiate(DarkVanguard, position, Quaternion.identity)); //create_team
                        foreach (Transform child in (weebeasts[i]).transform)
                        {
                            if (child.name + "(Clone)" == weebeasts[i].name)
                            {
                                weebeastsAnimNodes[i] = child.gameObject;
                            }
                        }
                        //reconnect to instantiated animNode so that later animationChanges will work
                        weebeasts[i].name = "vanguard" + i;
                        weebeasts[i].tag = "vanguard";
                        break;
                    default:
                        break;
                }
            }
            else if (stats[i][(int)Stats.PLAYER_TYPE] == (int)PlayerType.PERSON) //avatar
            {
                // The avatar path hands the spawn point and the index to instantiateAvatarRival
                // instead of choosing a prefab in this method.
                instantiateAvatarRival(position, i);
            }
            // The grid cell is read back from where the object actually stands, dividing by the
            // 10-unit cell size and rounding: x 20 and z 10 give column 2 and row 1, the cell it
            // was placed in. Mathf.Round sends halves to the even number, so z 25 gives row 2.
            teamRow[i] = (int)Mathf.Round((weebeasts[i].transform.position.z / 10.0f));
            teamColumn[i] = (int)Mathf.Round((weebeasts[i].transform.position.x / 10.0f));
        }

        // Once the whole team exists, the peer that sent it is told to change state; the target
        // follows the role check used in send_stats but uses PhotonTargets values directly instead
        // of sendToOther and sendToMaster.
        if (PhotonNetwork.isMasterClient)
        {
            PhotonView change = PhotonView.Get(this);
            change.RPC("change_currentstate", PhotonTargets.Others); //sends to this team to change state
        }
        else
        {
            // The non-master peer can only be sending back to the master, so MasterClient is
            // addressed here.
            PhotonView change = PhotonView.Get(this);
            change.RPC("change_currentstate", PhotonTargets.MasterClient); //sends to this team to change state
        }
    }
    #endregion
}
