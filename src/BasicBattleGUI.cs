/*
 * Draws an immediate-mode battle overlay that picks a panel from the GameFlowManager's current
 * game state and reads and drives the current GamePlayer directly. Awake caches the
 * GameFlowManager from the same GameObject, and Start, Update and OnGUI each stop early when it is
 * missing. Every OnGUI pass rebuilds the layout from live state, so nothing is cached between
 * frames except scroll positions. Button presses call GamePlayer methods that change its
 * PlayerState, and that state picks which buttons appear on later passes. Some calls go through
 * the static GameFlowManager.Instance and others through the cached component, so both are
 * expected to point at the same manager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;



//This serves as an example of how to use network from a basic GUI,
// calls functions on the network DIRECTLY
public class BasicBattleGUI : MonoBehaviour {
    /// <summary>
    /// Set only in Awake; every GUI method dereferences it after the guard in OnGUI, so a missing
    /// component means no GUI is drawn at all.
    /// </summary>
    private GameFlowManager _gameFlowManager;
    private List<GamePlayer.MonsterInfo> _availMonsters;
    private bool[] _avialMonstersToggles;

    public bool MONSTERDESELECTIONFIX = true;

    private Texture2D solidColorBackground;
    /// <summary>
    /// Scroll position for the monster list; GUILayout.BeginScrollView returns the new position, so
    /// it must be stored here or the list would snap back to the top every pass.
    /// </summary>
    private Vector2 _monsterScrollView = new Vector2();
    private Vector2 _MonsterSelectionScroll;

    /// <summary>
    /// Background comes from the texture built in Start; when Start returns early it stays with no
    /// background.
    /// </summary>
    GUIStyle scrollStyle = new GUIStyle();

    void Awake()
    {
        _gameFlowManager = GetComponent<GameFlowManager>();
    }

	// Use this for initialization
	void Start () 
    {
        // Without the manager, Start returns before building the texture and before subscribing to
        // OnPlayerSelectedEnemy.
        if (!_gameFlowManager)
        {
            print("ERROR: Start cancelled due to no GameFlowManager component found on Gameobject");
            return;
        }
        // A 2x2 blue texture at 0.8 alpha, used as the backdrop of the monster selection area.
        solidColorBackground = UtilityFunctions.SolidTextureColor(2, 2, new Color(0, 0, 1, 0.8f));
        scrollStyle.normal.background = solidColorBackground;
        // Subscribes through the static Instance rather than the cached component.
        GameFlowManager.Instance.OnPlayerSelectedEnemy += EnemySelected;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!_gameFlowManager)
        {
            print("ERROR: Start cancelled due to no GameFlowManager component found on Gameobject");
            return;
        }
	}

    void OnGUI()
    {
        if (!_gameFlowManager)
        {
            print("ERROR: Start cancelled due to no GameFlowManager component found on Gameobject");
            return;
        }
        // States not listed here draw nothing.
        switch (_gameFlowManager.CurrentGameState)
        {
            case GameFlowManager.GameState.DEBUGSETUP:
            {
                DebugSetupGUI();
                break;
            }
            case GameFlowManager.GameState.INITIALISE:
            {
                InitSetupGUI();
                break;
            }
            case GameFlowManager.GameState.PLAYERSETUP:
            {
                PlayerSetupGUI();
                break;
            }
            case GameFlowManager.GameState.DECIDEWHOGOESFIRST:
            {
                DecideWhoGoesFirst();
                break;
            }
            case GameFlowManager.GameState.PLAYERTURNS:
            {
                // Automated players get no turn panel; a null current player still shows the stage
                // heading inside PlayerTurns.
                if (GameFlowManager.Instance.CurrentGamePlayer == null || !GameFlowManager.Instance.CurrentGamePlayer.IsAutomated())
                    PlayerTurns();
                break;
            }       
        }
    }

    void DebugSetupGUI()
    {
        GUILayout.Box("Debug Setup Stage");
    }

    void InitSetupGUI()
    {
        GUILayout.Box("Initialise Stage");
    }

    void PlayerSetupGUI()
    {
        // Before a player is current, only a generic heading is shown.
        if (_gameFlowManager.CurrentGamePlayer == null)
        {
            GUILayout.Box("Player Monster Setup Stage");
            return;
        }

        
        GUILayout.Box(_gameFlowManager.CurrentGamePlayer.PlayerName + " Monster Setup Stage");
        // Automated players only get a status line and no buttons; their states outside these four
        // show nothing beyond the heading.
        if (_gameFlowManager.CurrentGamePlayer.IsAutomated())
        {
            switch (_gameFlowManager.CurrentGamePlayer.PlayersState)
            {
                case GamePlayer.PlayerState.READY_TO_PLACE_KING:
                   GUILayout.Box("Player State: AUTOMATED Ready to place King");
                   break;
                case GamePlayer.PlayerState.PLACED_KING:
                   GUILayout.Box("Player State: AUTOMATED King placed");
                   break;
                case GamePlayer.PlayerState.READY_TO_PLACE_MONSTERS:
                   GUILayout.Box("Player State: AUTOMATED Ready to place monsters");
                   break;
                case GamePlayer.PlayerState.PLACED_MONSTERS:
                   GUILayout.Box("Player State: AUTOMATED Monsters placed");
                   break;
            }
            return;
        }
        switch (_gameFlowManager.CurrentGamePlayer.PlayersState)
        {
            case GamePlayer.PlayerState.READY_TO_PLACE_KING:
               GUILayout.Box("Player State: Ready to place King");
               
               if(GUILayout.Button("Accept Placement"))
               {
                   _gameFlowManager.CurrentGamePlayer.ChangePlayerState(GamePlayer.PlayerState.PLACED_KING);
               }
               
               break;
            case GamePlayer.PlayerState.PLACED_KING:
               GUILayout.Box("Player State: King placed!");
               break;
            case GamePlayer.PlayerState.READY_TO_PLACE_MONSTERS:
               GUILayout.Box("Player State: Ready to place monsters");
               ReadyToPlaceMonstersGUI();
               break;
            case GamePlayer.PlayerState.PLACED_MONSTERS:
               GUILayout.Box("Player State: Monsters placed!");
               // This state is left as soon as the GUI draws it, so the "Monsters placed" box is
               // visible for at most a pass before TURN_OVER takes over.
               _gameFlowManager.CurrentGamePlayer.ChangePlayerState(GamePlayer.PlayerState.TURN_OVER);
               break;
            case GamePlayer.PlayerState.TAKING_TURN_FINISHED:
                GUILayout.Box("Player State: Are you sure your finished");
                break;
            case GamePlayer.PlayerState.TURN_OVER:
               GUILayout.Box("Player State: Placing stage complete!");
               break;
        }
    }


    void ReadyToPlaceMonstersGUI()
    {
        // With a monster picked, only confirm and cancel are offered; false is passed for Accept
        // and true for Cancel.
        if (_gameFlowManager.CurrentGamePlayer.SelectedMonster != null) 
        {
            GUILayout.Box("Position your monster");
            if (GUILayout.Button("Accept Placement"))
            {
                _gameFlowManager.CurrentGamePlayer.AcceptMonsterPlacementGUI(false);
            }
            if (GUILayout.Button("Cancel Placement"))
            {
                _gameFlowManager.CurrentGamePlayer.AcceptMonsterPlacementGUI(true);
            }
        }
        else
        {
            // Centres a 420-pixel-wide area using integer division, e.g. a 1281-wide screen gives
            // (1281-420)/2 = 430.
            float x = ((Screen.width - 420) / 2);
            // Keeps a margin of a tenth of the height top and bottom, e.g. 720 gives y = 72 and an
            // area 576 tall.
            float y = Screen.height / 10;
            Rect area = new Rect(x, y, 420, Screen.height - (y * 2));
            GUILayout.BeginArea(area, scrollStyle);
            // Finish Turn is only reachable while no monster is selected, since the other branch
            // replaces this area.
            if (GUILayout.Button("Finish Turn"))
            {
                _gameFlowManager.CurrentGamePlayer.FinishPlacingMonsters();
            }
            DrawMonsterSelectionGUI();
            GUILayout.EndArea();
        }
    }
    
    void DrawMonsterSelectionGUI()
    {
        GUILayout.BeginVertical();
        GUILayout.Box("Monster Selection");
        _monsterScrollView = GUILayout.BeginScrollView(_monsterScrollView, GUILayout.Width(420));

        // Rebuilt each pass: a monster is usable unless Equals matches the monsterInfo of any
        // monster already on the board, so with 5 available and 2 matching on board, 3 are listed.
        List<GamePlayer.MonsterInfo> monstersCanUse = new List<GamePlayer.MonsterInfo>();
        GamePlayer.MonsterInfo[] availMonsters = _gameFlowManager.CurrentGamePlayer.AvailableMonsters.ToArray();
        for (int i = 0; i < availMonsters.Length; i++)
        {
            bool canUse = true;
            foreach (GamePlayer.MonsterOnBoard onBoard in _gameFlowManager.CurrentGamePlayer.MonstersCurrentlyOnBoard)
            {
                // No break after a match; the inner loop keeps scanning but the result is the
                // same.
                if (availMonsters[i].Equals(onBoard.monsterInfo))
                {
                    canUse = false;
                }
            }
            if(canUse)
            {
                monstersCanUse.Add(availMonsters[i]);
            }
        }
        
        foreach (GamePlayer.MonsterInfo availMonster in monstersCanUse)
        {
            GUILayout.BeginHorizontal();
            // Empty 80x80 box that only reserves space beside the labels.
            GUILayout.Box(string.Empty, GUILayout.Height(80),GUILayout.Width(80));
            GUILayout.BeginVertical();
            GUILayout.Label("Name: " + availMonster.monsterName);
            GUILayout.Label("ID: " + availMonster.monsterID);
            GUILayout.Label("Type: " + availMonster.monsterType.ToString());
            GUILayout.Label("Level: " + availMonster.level);
            GUILayout.EndVertical();
            // Once the placed monster shows up in MonstersCurrentlyOnBoard, the filter above drops
            // it from the list on the next pass.
            if (GUILayout.Button("Select", GUILayout.Height(80), GUILayout.Width(80)))
            {
                _gameFlowManager.CurrentGamePlayer.PlaceMonsterOnBoard(availMonster);
            }
            GUILayout.EndHorizontal();
        }
        
        GUILayout.EndScrollView();
        GUILayout.EndVertical();
    }

    void DecideWhoGoesFirst() 
    {
        GamePlayer[] orderOfPlay = _gameFlowManager.GetPlayerTurnOrder();
        // A null order means the manager has not built the list yet; the panel waits until it has.
        if (orderOfPlay == null)
        {
            GUILayout.Box("Player list not ready yet!");
            return;
        }
        GUILayout.Box("Player turn order is as follows");
        for (int i = 0; i < orderOfPlay.Length; i++)
        {
            // Positions are shown from 1, so index 0 prints as "1: " followed by the name.
            GUILayout.Box((i+1) + ": " + orderOfPlay[i].PlayerName);
            
        }
    }

    void PlayerTurns()
    {
        GUILayout.Box("Battle Turn Stage");
        
        if(_gameFlowManager.CurrentGamePlayer == null)
        {
            return;
        }
        GUILayout.Box(_gameFlowManager.CurrentGamePlayer.name + " is taking their turn");
        // Stats appear in every turn state whenever a monster is selected, before the
        // state-specific buttons.
        if (_gameFlowManager.CurrentGamePlayer.SelectedMonster != null)
        {
            GUILayout.Box("Monster currently Selected: " + _gameFlowManager.CurrentGamePlayer.SelectedMonster.Info.monsterName);
            GUILayout.Label("Health: " + _gameFlowManager.CurrentGamePlayer.SelectedMonster.Info.healthCurrent + "/" + _gameFlowManager.CurrentGamePlayer.SelectedMonster.Info.healthMax);
            GUILayout.Label("Attack: " + _gameFlowManager.CurrentGamePlayer.SelectedMonster.Info.attack + "  Defense: " + _gameFlowManager.CurrentGamePlayer.SelectedMonster.Info.defense);
            GUILayout.Label("ELement Attack: " + _gameFlowManager.CurrentGamePlayer.SelectedMonster.Info.attackElemental + "  Element Defense: " + _gameFlowManager.CurrentGamePlayer.SelectedMonster.Info.defenseElemental);
        
        }

        switch (_gameFlowManager.CurrentGamePlayer.PlayersState)
        {
            case GamePlayer.PlayerState.TAKING_TURN_COMMANDING_MONSTERS:
                   // End Turn is offered whether or not a monster is selected.
                   if (GUILayout.Button("End Turn"))
                   {
                       _gameFlowManager.CurrentGamePlayer.SelectedTurnEnd();
                   }
                   if (_gameFlowManager.CurrentGamePlayer.SelectedMonster != null)
                   {
                       // Action buttons appear only after the selected monster has moved; before
                       // that only End Turn is drawn.
                       if (_gameFlowManager.CurrentGamePlayer.SelectedMonster.hasMoved)
                       {
                           // The && short-circuits, so the Conjunction button is only created when
                           // ConjunctionAvailable returns true.
                           if (_gameFlowManager.CurrentGamePlayer.ConjunctionAvailable() && GUILayout.Button("Conjunction Attack"))
                           {
                               _gameFlowManager.CurrentGamePlayer.SelectedConjuntion();
                           }
                           if (GUILayout.Button("Attack"))
                           {
                               _gameFlowManager.CurrentGamePlayer.SelectedAttack();
                           }
                           // Avatar monsters get no elemental or terrain attack buttons.
                           if (!_gameFlowManager.CurrentGamePlayer.SelectedMonster.Info.isAvatar)
                           {
                               if (GUILayout.Button("Attack Elemental"))
                               {
                                   _gameFlowManager.CurrentGamePlayer.SelectedAttackElemental();
                               }
                               if (GUILayout.Button("Attack Terrain"))
                               {
                                   _gameFlowManager.CurrentGamePlayer.SelectedTerrainAttack();
                               }
                           }
                           if (GUILayout.Button("Items"))
                           {
                               _gameFlowManager.CurrentGamePlayer.SelectedItems();
                           }
                           if (GUILayout.Button("Wait"))
                           {
                               _gameFlowManager.CurrentGamePlayer.SelectedWait();
                           }
                           if (GUILayout.Button("Cancel Move"))
                           {
                               _gameFlowManager.CurrentGamePlayer.SelectedCancelMove();
                           }
                       }
                   }
                break;
            // Expects both SelectedMonster and SelectedMonsterToInteract to be set in this state,
            // since their names are read without a null check.
            case GamePlayer.PlayerState.TAKING_TURN_COMPARING_MONSTERS:
                GUILayout.Box("I love comparing monsters");
                GUILayout.BeginHorizontal();
                GUILayout.Box(GameFlowManager.Instance.CurrentGamePlayer.SelectedMonster.Info.monsterName);
                GUILayout.Box(GameFlowManager.Instance.CurrentGamePlayer.SelectedMonsterToInteract.Info.monsterName);
                GUILayout.EndHorizontal();
                
                if (GUILayout.Button("Accept"))
                {
                    GameFlowManager.Instance.CurrentGamePlayer.ConfirmAttack();
                }
                if (GUILayout.Button("Cancel"))
                {
                    GameFlowManager.Instance.CurrentGamePlayer.CancelAttackCompare();
                }
                break;
            case GamePlayer.PlayerState.TAKING_TURN_CONJUNCTION_MONSTER:
                if(GUILayout.Button("Cancel Attack"))
                {
                    _gameFlowManager.CurrentGamePlayer.SelectedConjuntionCancel();
                }
                break;
            // Accept and Cancel here hand the chosen move back to the player, which decides the
            // next state.
            case GamePlayer.PlayerState.TAKING_TURN_MOVING_MONSTER:
                if (GUILayout.Button("Accept Move"))
                {
                    _gameFlowManager.CurrentGamePlayer.SelectedMoveMonsterAccepted();
                }
                if (GUILayout.Button("Cancel Move"))
                {
                    _gameFlowManager.CurrentGamePlayer.SelectedMoveMonsterCancel();
                }
                break;
            case GamePlayer.PlayerState.TAKING_TURN_ATTACKING_MONSTER:
                if(GUILayout.Button("Cancel Attack"))
                {
                    _gameFlowManager.CurrentGamePlayer.SelectedAttackCancel();
                }
                break;
            case GamePlayer.PlayerState.TAKING_TURN_ATTACKING_ELEMENTAL_MONSTER:
                if (GUILayout.Button("Cancel Elemental Attack"))
                {
                    _gameFlowManager.CurrentGamePlayer.SelectedAttackElementalCancel();
                }
                break;
            // Each held item gets a button labelled with GetName; pressing one passes that item to
            // SelectedItemToUse.
            case GamePlayer.PlayerState.TAKING_TURN_USING_ITEMS:
                if (GUILayout.Button("Cancel Item Use"))
                {
                    _gameFlowManager.CurrentGamePlayer.SelectedItemSelectCancel();
                }
                foreach (Items item in _gameFlowManager.CurrentGamePlayer.ItemsCurrentlyHeld)
                {
                    if (GUILayout.Button(item.GetName()))
                    {
                        _gameFlowManager.CurrentGamePlayer.SelectedItemToUse(item);
                    }
                }
                break;
        }
    }

    void EnemySelected()
    {

    }

}
