/*
 * Moves one board unit between grid tiles, whose row and column are world z and x divided by 10,
 * either by walking a path or by ballistic jumps where tile heights differ. A move starts from
 * moveTo, moveOtherTeamTo or windTo. When a path is needed, each rebuilds a tile graph from the
 * BattleManager on the "Board" object and runs GraphOul's A* search, then sets one of several
 * flags that Update checks every frame in a fixed else-if order. Update walks or turns toward the
 * current waypoint and hands height changes to initProjectileMotion and projectileMotion. It
 * reports the end tile to BattleManager, either through its setAfter callbacks or by writing the
 * row and column arrays at index wb. While walking, somePartner and stepAsideDireccion ask a
 * teammate on the next tile to step aside, and a move queued by moveAfterFinishMovement runs once
 * every flag is clear.
 */
using UnityEngine;
using System;
using System.Linq;
public class AStarCharacter : MonoBehaviour {
    /// <summary>
    /// Gravity for the jump arcs; it sets the launch speed in initProjectileMotion and the fall in
    /// projectileMotion, so changing it reshapes every jump.
    /// </summary>
    private const float G = 49.8F;
    [SerializeField]
    private float t;

    public enum weebeastType { collossus, ranger, vanguard}

    /// <summary>
    /// Forward walk speed in units per second; it also sets the waypoint give-up margin 1.5 * speed
    /// / 10 (3 units at 20) and accuracy2 in Start.
    /// </summary>
    [SerializeField]
    [Range(1, 60)]
    int speed = 20;
    /// <summary>
    /// Scales the Slerp fraction per frame, rotationSpeed * deltaTime; the last step of a pre-jump
    /// turn doubles it.
    /// </summary>
    [SerializeField]
    [Range(1, 15)]
    int rotationSpeed = 7;
    /// <summary>
    /// 3D distance to a waypoint under which the walk moves on to the next one. A unit held 10
    /// above its tiles is exactly 10 from a waypoint straight below, so with 10.01 it must be
    /// within about 0.45 units horizontally, since 10.01² − 10² ≈ 0.2.
    /// </summary>
    [SerializeField]
    [Range(0.01f, 25)]
    float accuracy = 10.01f;
    /// <summary>
    /// Start overwrites this, so the inspector value has no effect at runtime; landings trigger
    /// within jumpAccuracy + 0.5 above the landing height.
    /// </summary>
    [SerializeField]
    [Range(0.01f, 2)]
    float jumpAccuracy = 0.1f;
    /// <summary>
    /// Index of this unit in BattleManager's team or enemy row and column arrays, as set by
    /// moveOtherTeamTo.
    /// </summary>
    [SerializeField]
    private int wb;

    /// <summary>
    /// Start point of the current arc; projectileMotion computes each position from it,
    /// initialVelocity and t instead of adding up steps.
    /// </summary>
    private Vector3 initialPosition;
    private Vector3 initialVelocity;

    /// <summary>
    /// Set together with a jump start; Update checks it before everything else, so the unit turns
    /// toward the waypoint before the arc advances.
    /// </summary>
    bool rotating = false;
    bool moving = false;
    bool jumping = false;
    bool toIce = false;
    bool wind = false;
    /// <summary>
    /// Replaced by a fresh graph in updateEdges on each move request; Update and the step-aside
    /// code read waypoints from it.
    /// </summary>
    private GraphOul graph;
    /// <summary>
    /// Index of the waypoint being approached; the walk counts as done when it equals the path
    /// length.
    /// </summary>
    private int currentWP = 0;
    /// <summary>
    /// Set by updateEdges to the box matching fromNode and used as the A* start; during walks it
    /// follows the current waypoint.
    /// </summary>
    GameObject currentNode;


    /// <summary>
    /// Squared-distance threshold for the idle settle, set in Start.
    /// </summary>
    private float accuracy2;
    /// <summary>
    /// Standing point on the destination: the tile position raised by 10. Walks end by snapping
    /// here, and the idle branch pulls the unit back to it.
    /// </summary>
    public Vector3 toNodePosition;

    /// <summary>
    /// Tile the move starts from; it stands in as the previous tile when the first waypoint's
    /// height is classified.
    /// </summary>
    private GameObject firstNode;

    /// <summary>
    /// jumpTo is the landing point, 10 above the target tile.
    /// </summary>
    private Vector3 jumpFrom;
    private Vector3 jumpTo;
    /* También mira NodoJugador de todos modos
     * Si nos vamos a la derecha esto es negativo y no podemos saltar a alltura 3
     * Si nos vamos a la izquierda esto es posiivo y no podemos saltar a alltura 3
     * Si nos vamos atras esto es negativo y no podemos saltar a alltura 3
     * Si nos vamos alante esto es posiivo y no podemos saltar a alltura 3
     */
    private int columnDifference;
    /* 
     * Si nos vamos alante esto es negativo y no podemos saltar a alltura 3
     * Si nos vamos atras esto es posiivo y no podemos saltar a alltura 3
     */
    private int rowDifference;
    
    /// <summary>
    /// Destination transform handed to BattleManager's setAfterMove and setAfterMoveOnIce calls.
    /// </summary>
    private Transform bp;       // Entra el posible para MoveTo!//
    /// <summary>
    /// Chooses which team's arrays are read and written and which opposing occupancy test blocks
    /// graph links.
    /// </summary>
    private bool isTeam1;

    /// <summary>
    /// Walk mode that ends by recording the tile into BattleManager's arrays at wb instead of
    /// calling setAfterMove.
    /// </summary>
    private bool movingOtherTeam;
    private bool jumpingOtherTeam = false;

    /// <summary>
    /// Passed on to setAfterMove when a non-ice move ends.
    /// </summary>
    private bool sliding;

    /// <summary>
    /// A queued move waits here; bp_later holds its target, and firstNode_later is replaced when
    /// the queue runs.
    /// </summary>
    private bool otherMovement_later;
    private GameObject bp_later;
    private GameObject firstNode_later;


    // Use this for initialization
    void Start() {
        // Until a move begins, the spawn spot counts as the destination, so the settle branch in
        // Update leaves the unit where it is.
        toNodePosition = this.transform.position;
        jumpAccuracy = 0.5081633f;
        // With speed 20 this is 0.6. It is compared with a squared distance, so the settle snaps
        // within about 0.77 units.
        accuracy2 = speed * 0.3f / 10;
    }
    /// <summary>
    /// Runs at most one mode per frame, in priority order: turning, own-team jump, own-team walk,
    /// wind arc, other-team jump, other-team walk, settling on toNodePosition, then a queued move.
    /// A jump start sets rotating and jumping while moving stays true, so the walk pauses until the
    /// turn and the arc both end, then resumes at the same waypoint.
    /// </summary>
    void Update() {

        if (rotating)
        {///* Si te tienes que rotar para poder rotar */ 
            GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
            GetComponentInChildren<Animation>().Play("Rotate");

            // y is zeroed so the unit only yaws.
            Vector3 direction = graph.getPathPoint(currentWP).transform.position - this.transform.position;
            direction.y = 0;
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);

            // Each sign of the column or row difference pairs with a heading tested on the rounded
            // local yaw: 270 for negative columns, 90 for positive columns, 180 for negative rows,
            // and 0 or 360 for positive rows. Once its test passes, one more slerp step at double
            // rate is applied and the turn ends.
            if (columnDifference < 0 && (Mathf.Abs(Mathf.Round(this.transform.localEulerAngles.y)) - 270 < 10.5 || Mathf.Abs(Mathf.Round(this.transform.localEulerAngles.y)) + 90 < 10.5) ||
                columnDifference > 0 && (Mathf.Abs(Mathf.Round(this.transform.localEulerAngles.y)) - 90 < 10.5 || Mathf.Abs(Mathf.Round(this.transform.localEulerAngles.y)) + 270 < 10.5) ||
                rowDifference < 0 && (Mathf.Abs(Mathf.Round(this.transform.localEulerAngles.y)) - 180 < 10.5 || Mathf.Abs(Mathf.Round(this.transform.localEulerAngles.y)) + 180 < 10.5)
                || rowDifference > 0 && (Mathf.Abs(Mathf.Round(this.transform.localEulerAngles.y)) - 360 < 10.5 || Mathf.Abs(Mathf.Round(this.transform.localEulerAngles.y)) + 360 < 10.5 || Mathf.Abs(Mathf.Round(this.transform.localEulerAngles.y)) < 10.5))
            {
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime * 2);
                rotating = false;
            }
            else if (columnDifference == 0 && rowDifference == 0)
            {
                // With both differences 0 no heading test applies, so the turn ends at once.
                rotating = false;
            }
        }
        else if (jumping)
        {/* Si te tienes que mover y no es mediante NodoJugador : es por alltura o por agua */
            // Advances the arc first, then tests for landing.
            projectileMotion();
            // Landing means falling to within about 1.01 above jumpTo.y (0.5081633 + 0.5) after
            // more than 1 second of flight.
            if (this.transform.position.y < jumpTo.y + jumpAccuracy + 0.5f && t > 1f)
            {
                // Rounds to whole units before the final snap onto jumpTo below.
                roundPosition();
                // On the last waypoint, or with an empty path, the whole move ends here rather
                // than in the walk branch: moving is cleared and BattleManager is told. Otherwise
                // moving stays true and the walk continues from this waypoint.
                if(graph.getPathLength()==0 || currentWP == graph.getPathLength() - 1)
                {
                    /*Última posición. Se le indica que hace idle!!*/
                    GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
                    GetComponentInChildren<Animation>().Play("Idle");
                    moving = false;
                    // An ice landing goes to setAfterMoveOnIce, which takes no sliding flag.
                    if (toIce)
                    {
                        print("setAfterMoveOnIce");
                        GameObject.Find("Board").GetComponent<BattleManager>().setAfterMoveOnIce(bp, isTeam1);
                    }
                    else
                    {
                        print("setAfterMove  -> Sliding:"+sliding);
                        GameObject.Find("Board").GetComponent<BattleManager>().setAfterMove(bp,isTeam1,sliding);

                    }
                }
                // The jump lands on the tile it jumps to, also on an axis the arc holds (a row or
                // column difference of 0), where the walk may have given up its waypoint short of it.
                this.transform.position = jumpTo;
                jumping = false;
            }


        }
        else if (moving)
        {/* Mientras te queden puntos de nodo por recorer y te puedas mover */
            // Draws the graph's debug lines every walking frame.
            graph.debugDraw();
            //Se le indica que hace walk!! //
            GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
            GetComponentInChildren<Animation>().Play("Walk");
            // Reaching the path length means every waypoint was passed; an empty path counts as
            // arrived at once.
            if (graph.getPathLength() == 0 || currentWP == graph.getPathLength())                // ¿Have we arrived yet?
            {
                currentWP = 0;
                                   
                //Se le indica que hace idle!! //
                GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
                GetComponentInChildren<Animation>().Play("Idle");
                /*Perfectionismo y plof a la posición*/
                transform.position = toNodePosition;
                moving = false;
                if (toIce)
                {
                    print("setAfterMoveOnIce");
                    GameObject.Find("Board").GetComponent<BattleManager>().setAfterMoveOnIce(bp, isTeam1);
                }
                else
                {
                    print("setAfterMove  ---> sliding" + sliding);
                    GameObject.Find("Board").GetComponent<BattleManager>().setAfterMove(bp, isTeam1, sliding);

                }
                return;
            }
          
            // Remembers the waypoint being walked toward.
            currentNode = graph.getPathPoint(currentWP);

            // ¿Hemos superado el umbral? Nex Node!!
            if (Vector3.Distance(graph.getPathPoint(currentWP).transform.position, transform.position) < accuracy)

            {
                // Within accuracy of the waypoint in 3D, the index moves on.
                if (currentWP == graph.getPathLength())
                {
                    currentWP = 0;
                }
                else
                {
                    // somebody then checks whether a teammate is recorded on the new waypoint and
                    // asks it to step aside.
                    currentWP++;
                    // Past the last waypoint there is no next tile to find a partner on.
                    if (currentWP < graph.getPathLength())
                        somebody(currentWP);
                }
                
            }
            
            // ¿Hementos superado el umbral de este? -> Give it up!
          else if (Mathf.Abs(graph.getPathPoint(currentWP).transform.position.x - transform.position.x) < 1.5 * speed / 10)
            {             
                // Reached only while the 3D distance is still over accuracy, as when the waypoint
                // is at another height. Being within 1.5 * speed / 10 on both x and z (3 units at
                // speed 20) also counts as passing it, without the teammate check.
                if (Mathf.Abs(graph.getPathPoint(currentWP).transform.position.z - transform.position.z) < 1.5 * speed / 10)
                {
                    if (currentWP == graph.getPathLength())
                    {
                        currentWP = 0;
                    }
                    else
                    {
                        currentWP++;
                    }

                }
            }
            
            //Si no estoy en NINHÚN LUGAR//
            if (currentWP < graph.getPathLength())
            {
                // The height of the tile left behind, or firstNode for the first waypoint, against
                // the next waypoint's height decides between a walk and a jump. The 40 and 20
                // tests read local y, while the water test reads world y == 2.
                Vector3 from;

                if (currentWP == 0)
                    from = firstNode.transform.localPosition;
                else
                    from = graph.getPathPoint(currentWP - 1).transform.localPosition;

                // From a 40 tile: another 40 tile is walked to, anything else takes a jump of
                // height 10.
                if (from.y == 40)
                {

                    if (graph.getPathPoint(currentWP).transform.localPosition.y == 40)   /* Si ya estoy en mon */
                    {
                        Vector3 direction = graph.getPathPoint(currentWP).transform.position - transform.position;
                        direction.y = 0;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        // Translate moves along the unit's own forward axis, so the step goes
                        // where the slerp has turned it, at speed units per second.
                        transform.Translate(0, 0, Time.deltaTime * speed);
                    }
                    else if (graph.getPathPoint(currentWP).transform.position.y == 2)   /* Si estoy en agua OJO!!!*/
                    {
                        print("jump from mountain");
                        rotating = true;
                        // The first argument h sets the arc: its apex rises h minus half the
                        // height difference above the start.
                        initProjectileMotion(10, graph.getPathPoint(currentWP));
                    }
                    else                                            /* SI no estoy en agua */
                    {
                        print("jump from mountain");
                        rotating = true;
                        initProjectileMotion(10, graph.getPathPoint(currentWP));
                    }
                }

                else if (from.y == 20)
                {
                    // From a 20 tile: 40 takes a jump of height 12, world y 2 is walked to,
                    // anything else takes a jump of height 10.
                    if (graph.getPathPoint(currentWP).transform.localPosition.y == 40)
                    {
                        print("jump from normal");
                        rotating = true;
                        initProjectileMotion(12, graph.getPathPoint(currentWP));
                    }
                    else if (graph.getPathPoint(currentWP).transform.position.y == 2)
                    {
                        Vector3 direction = graph.getPathPoint(currentWP).transform.position - transform.position;
                        direction.y = 0;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.Translate(0, 0, Time.deltaTime * speed);
                    }
                    else
                    {
                        print("jump from normal");
                        rotating = true;
                        initProjectileMotion(10, graph.getPathPoint(currentWP));
                    }
                }
                else
                {
                    // From any other height: 40 takes a jump of 15, world y 2 a jump of 12,
                    // anything else is walked to.
                    if (graph.getPathPoint(currentWP).transform.localPosition.y == 40)   /* Si estoy en Jump */
                    {
                        print("jump from water");
                        rotating = true;
                        initProjectileMotion(15, graph.getPathPoint(currentWP));
                    }
                    else if (graph.getPathPoint(currentWP).transform.position.y == 2)   /* Si estoy en agua OJO!!!*/
                    {
                        print("jump from water");
                        rotating = true;
                        initProjectileMotion(12, graph.getPathPoint(currentWP));
                    }
                    else                                            /* SI no estoy en agua */
                    {
                        Vector3 direction = graph.getPathPoint(currentWP).transform.position - transform.position;
                        direction.y = 0;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.Translate(0, 0, Time.deltaTime * speed);

                    }
                }
            }
        }
        else if (wind)
        {/* Si te tienes que mover y no es mediante NodoJugador : es por alltura o por agua */
            projectileMotion();
            // The wind arc may land after 0.5 s instead of 1 s. It keeps x and z where the arc
            // left them, fixes only y, and then calls setAfterWindMoves.
            if (this.transform.position.y < jumpTo.y + jumpAccuracy + 0.5f && t > 0.5f)
            {
                this.transform.position = new Vector3(this.transform.position.x, jumpTo.y, this.transform.position.z);
                GameObject.Find("Board").GetComponent<BattleManager>().setAfterWindMoves(this.gameObject, isTeam1);

                wind = false;
            }
        }
        else if (jumpingOtherTeam)
        {/* Si te tienes que mover y no es mediante NodoJugador : es por alltura o por agua */
            projectileMotion();
            // Same landing rule as the own-team jump, but the result goes into BattleManager's row
            // and column arrays at wb instead of a callback.
            if (this.transform.position.y < jumpTo.y + jumpAccuracy + 0.5f && t > 1f)
            {
                roundPosition();
                // Sets y to the landing height while keeping the rounded x and z.
                this.transform.position = new Vector3(this.transform.position.x, jumpTo.y, this.transform.position.z);
                if (graph.getPathLength() == 0 || currentWP == graph.getPathLength() - 1)
                {
                    /*Última posición. Se le indica que hace idle!!*/
                    GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
                    GetComponentInChildren<Animation>().Play("Idle");
                    movingOtherTeam = false;
                    BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();

                    if (isTeam1)
                    {
                        // Row is world z / 10 and column world x / 10, rounded: at (30, 20, 50)
                        // that gives row 5, column 3.
                        bm.teamRow[wb] = (int)Mathf.Round(transform.position.z / 10);
                        bm.teamColumn[wb] = (int)Mathf.Round(transform.position.x / 10);
                    }
                    else
                    {
                        bm.enemyRow[wb] = (int)Mathf.Round(transform.position.z / 10);
                        bm.enemyColumn[wb] = (int)Mathf.Round(transform.position.x / 10);
                    }

                }
                jumpingOtherTeam = false;
            }
        }
        else if (movingOtherTeam)
        {/* Mientras te queden puntos de nodo por recorer y te puedas mover */
            // Same walk as the moving branch; only the arrival step differs, recording the tile
            // instead of calling setAfterMove.
            graph.debugDraw();
            //Se le indica que hace walk!! //
            GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
            GetComponentInChildren<Animation>().Play("Walk");
            if (graph.getPathLength() == 0 || currentWP == graph.getPathLength())                // ¿Have we arrived yet?
            {
                currentWP = 0;

                //Se le indica que hace idle!! //
                GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
                GetComponentInChildren<Animation>().Play("Idle");
                /*Perfectionismo y plof a la posición*/
                transform.position = toNodePosition;
                movingOtherTeam = false;
                BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();
                if (isTeam1)
                {
                    // Records the arrival tile the same way as an other-team landing.
                    bm.teamRow[wb] = (int)Mathf.Round(transform.position.z / 10);
                    bm.teamColumn[wb] = (int)Mathf.Round(transform.position.x / 10);
                }
                else
                {
                    bm.enemyRow[wb] = (int)Mathf.Round(transform.position.z / 10);
                    bm.enemyColumn[wb] = (int)Mathf.Round(transform.position.x / 10);
                }

                return;
            }

            currentNode = graph.getPathPoint(currentWP);

            // ¿Hemos superado el umbral? Nex Node!!
            if (Vector3.Distance(graph.getPathPoint(currentWP).transform.position, transform.position) < accuracy)

            {
                if (currentWP == graph.getPathLength())
                {
                    currentWP = 0;
                }
                else
                {
                    currentWP++;
                    // Past the last waypoint there is no next tile to find a partner on.
                    if (currentWP < graph.getPathLength())
                        somebody(currentWP);
                }
            }

            // ¿Hementos superado el umbral de este? -> Give it up!
          else if (Mathf.Abs(graph.getPathPoint(currentWP).transform.position.x - transform.position.x) < 1.5 * speed / 10)
            {
                if (Mathf.Abs(graph.getPathPoint(currentWP).transform.position.z - transform.position.z) < 1.5 * speed / 10)
                {
                    if (currentWP == graph.getPathLength())
                    {
                        currentWP = 0;
                    }
                    else
                    {
                        currentWP++;
                    }

                }
            }

            //Si no estoy en NINHÚN LUGAR//
            if (currentWP < graph.getPathLength())
            {
                Vector3 from;

                if (currentWP == 0)
                    from = firstNode.transform.localPosition;
                else
                    from = graph.getPathPoint(currentWP - 1).transform.localPosition;

                if (from.y == 40)
                {

                    if (graph.getPathPoint(currentWP).transform.localPosition.y == 40)   /* Si ya estoy en mon */
                    {
                        Vector3 direction = graph.getPathPoint(currentWP).transform.position - transform.position;
                        direction.y = 0;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.Translate(0, 0, Time.deltaTime * speed);
                    }
                    else if (graph.getPathPoint(currentWP).transform.position.y == 2)   /* Si estoy en agua OJO!!!*/
                    {
                        print("jump from mountain");
                        rotating = true;
                        initProjectileMotion_otherTeam(10, graph.getPathPoint(currentWP));
                    }
                    else                                            /* SI no estoy en agua */
                    {
                        print("jump from mountain");
                        rotating = true;
                        initProjectileMotion_otherTeam(10, graph.getPathPoint(currentWP));
                    }
                }

                else if (from.y == 20)
                {
                    if (graph.getPathPoint(currentWP).transform.localPosition.y == 40)
                    {
                        print("jump from normal");
                        rotating = true;
                        initProjectileMotion_otherTeam(12, graph.getPathPoint(currentWP));
                    }
                    else if (graph.getPathPoint(currentWP).transform.position.y == 2)
                    {
                        Vector3 direction = graph.getPathPoint(currentWP).transform.position - transform.position;
                        direction.y = 0;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.Translate(0, 0, Time.deltaTime * speed);
                    }
                    else
                    {
                        print("jump from normal");
                        rotating = true;
                        initProjectileMotion_otherTeam(10, graph.getPathPoint(currentWP));
                    }
                }
                else
                {
                    if (graph.getPathPoint(currentWP).transform.localPosition.y == 40)   /* Si estoy en Jump */
                    {
                        print("jump from water");
                        rotating = true;
                        initProjectileMotion_otherTeam(15, graph.getPathPoint(currentWP));
                    }
                    else if (graph.getPathPoint(currentWP).transform.position.y == 2)   /* Si estoy en agua OJO!!!*/
                    {
                        print("jump from water");
                        rotating = true;
                        initProjectileMotion_otherTeam(12, graph.getPathPoint(currentWP));
                    }
                    else                                            /* SI no estoy en agua */
                    {
                        Vector3 direction = graph.getPathPoint(currentWP).transform.position - transform.position;
                        direction.y = 0;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.Translate(0, 0, Time.deltaTime * speed);

                    }
                }
            }
        }
        else if (transform.position != toNodePosition)
        {/* Si no te tienes que mover : COLLOSUS - para perfeccionismo */
            print("No jumping,no moving and no rotating. So go to " + toNodePosition);
            // Beyond the accuracy2 squared distance, the unit creeps toward path point currentWP,
            // which is the first one after an arrival reset; closer than that, it snaps.
            if ((transform.position - toNodePosition).sqrMagnitude > accuracy2)
            {
                Vector3 direction = graph.getPathPoint(currentWP).transform.position - transform.position;
                direction.y = 0;
                // LookRotation has no heading for a zero vector, so the unit snaps instead.
                if (direction != Vector3.zero)
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    // speed / 4 is integer division: both 20 and 22 give 5 units per second.
                    transform.Translate(0, 0, Time.deltaTime * (speed / 4));

                }
                else
                {
                    transform.position = toNodePosition;
                    GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
                    GetComponentInChildren<Animation>().Play("Idle");
                }
            }
            else
            {
                transform.position = toNodePosition;
                GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
                GetComponentInChildren<Animation>().Play("Idle");
            }
        }
        else if (otherMovement_later)
        {
            // A queued move starts only after every mode above is off and the unit stands on
            // toNodePosition.
            initNextMovement();
        }
        

    }

    /// <summary>
    /// Sets the destination and team without starting a move; later BattleManager callbacks and
    /// step-aside lookups use them.
    /// </summary>
    public void setParameters(Transform t, bool team)
    {
        bp = t;
        isTeam1 = team;
    }

    /// <summary>
    /// Rebuilds the graph from fromNode, which also sets currentNode, and only for rangers runs A*
    /// from fromNode to toNode. Other types get no search on the fresh graph before the length
    /// test. The graph and any path stay in graph afterward.
    /// </summary>
    public bool isPossibleToMove(GameObject fromNode, GameObject toNode,weebeastType type, bool team)
    {
        isTeam1 = team;
        updateEdges(fromNode);
        // TYPE PARAMETER -> RANGER //
        if(type == weebeastType.ranger)
        {
            graph.AStar(fromNode, toNode);
        }
        // END RANGER IF //
        if (graph.getPathLength() > 5 || graph.getPathLength() == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Starts an own-team walk. updateEdges has to come before A*, because it replaces graph and
    /// sets currentNode to fromNode's box, which the search then uses as its start.
    /// </summary>
    public void moveTo(GraphOul g, GameObject fromNode, GameObject toNode, bool team, bool ice,bool slide)
    {
        sliding = slide;
        print(" Moveto   -> fromNode: "+fromNode.transform.position + "       toNode:" + toNode.transform.position);
        toIce = ice;
        bp = toNode.transform;
        isTeam1 = team;
        currentWP = 0;
        toNodePosition = toNode.transform.position;
        // Units stand 10 above their tile, so the destination point is raised to match.
        toNodePosition.y += 10;
        firstNode = fromNode;

        updateEdges(fromNode);
        moving = true;

        graph.AStar(currentNode, toNode);

    }
    /// <summary>
    /// Moves the unit with index num. An inactive object is placed straight onto toNode; otherwise
    /// it walks as in moveTo, with movingOtherTeam chosen instead of moving.
    /// </summary>
    public void moveOtherTeamTo(GraphOul g, GameObject fromNode, GameObject toNode, bool team, int num)
    {
        wb = num;
        isTeam1 = team;
        //If you dont know where you are, you are on your respawn
        if (!this.gameObject.activeSelf)
        {
            // The standing point is recorded in BattleManager's arrays and made the settle target,
            // so the idle branch holds the unit there.
            transform.position = toNode.transform.position + new Vector3(0, 10, 0);
            BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();
            if (isTeam1)
            {
                bm.teamRow[wb] = (int)Mathf.Round(transform.position.z / 10);
                bm.teamColumn[wb] = (int)Mathf.Round(transform.position.x / 10);
            }
            else
            {
                bm.enemyRow[wb] = (int)Mathf.Round(transform.position.z / 10);
                bm.enemyColumn[wb] = (int)Mathf.Round(transform.position.x / 10);
            }
            toNodePosition = transform.position;
        }
        else
        {
            print("moveOtherTeamTo   ->  fromNode: " + fromNode.transform.position + "       toNode:" + toNode.transform.position);
            bp = toNode.transform;
            currentWP = 0;
            toNodePosition = toNode.transform.position;
            toNodePosition.y += 10;
            firstNode = fromNode;

            updateEdges(fromNode);
            movingOtherTeam = true;
            graph.AStar(currentNode, toNode);
        }

    }

    /// <summary>
    /// Stores a move to run later. fromNode is kept, but initNextMovement replaces it with the box
    /// BattleManager records for wb.
    /// </summary>
    public void moveAfterFinishMovement(GameObject fromNode, GameObject toNode)
    {
        print(" M O V E     A F T E R    F I N I S H    M O V E M E N T");
        otherMovement_later = true;
        bp_later = toNode;
        firstNode_later = fromNode;
    }

    /// <summary>
    /// Clears the queue flag first so the move starts only once, then looks up the unit's recorded
    /// tile in boxes, indexed by column then row, and starts the stored move as an other-team walk.
    /// </summary>
    private void initNextMovement()
    {
        print(" I N I T     N E X T     M O V E M E N T");
        otherMovement_later = false;

        BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();
        if (isTeam1)
        {
            firstNode_later = bm.boxes[bm.teamColumn[wb]][bm.teamRow[wb]];
        }
        else
        {
            firstNode_later = bm.boxes[bm.enemyColumn[wb]][bm.enemyRow[wb]];
        }

        moveOtherTeamTo(graph, firstNode_later, bp_later, isTeam1, wb);
    }

    /// <summary>
    /// Throws the unit onto toNode with a height-15 arc and no turn. initProjectileMotion sets
    /// jumping, which is cleared again so Update runs the wind branch instead.
    /// </summary>
    public void windTo(GameObject toNode, bool team)
    {
        print("WIND      toNode:" + toNode.transform.position);
        bp = toNode.transform;
        isTeam1 = team;
     
        toNodePosition = toNode.transform.position;
        toNodePosition.y += 10;
        initProjectileMotion(15, toNode);
        jumping = false;
        wind = true;
        GameObject board = GameObject.Find("Board");
        PhotonView pv = PhotonView.Get(board);
        BattleManager bm = board.GetComponent<BattleManager>();
        // Offline, effect 4 is spawned locally; online, an RPC asks every client to run
        // particlesFX with index 4 at the unit's pose.
        if (bm.offline)
        {
            Instantiate(bm.fx[4], transform.position, transform.rotation);
        }
        else
        {
            pv.RPC("particlesFX", PhotonTargets.All, new object[] { 4, this.transform.position, this.transform.rotation });  /* VIENTO CAPITÁN */
        }


    }

    /// <summary>
    /// Builds a fresh graph of every box in c columns by r rows, then links each open box to its
    /// four grid neighbours. A link is added only to a neighbour that is in bounds, not blocking
    /// and not held by the opposing team (someTeam2 for team 1, someTeam1 otherwise). A box holding
    /// an opponent gets AddEdge calls from it but none toward it.
    /// </summary>
    private void updateEdges(GameObject fromNode)
    {
        BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();
        graph = new GraphOul();
        for (int i = 0; i < bm.c; i++)
        {
            for (int j = 0; j < bm.r; j++)
            {
                // Every box is added, blocking or not; blocking boxes just get no AddEdge calls.
                graph.AddNode(bm.boxes[i][j],false,false);
                if (bm.boxes[i][j] == fromNode)
                {
                    // currentNode keeps its earlier value if fromNode is not among the boxes.
                    currentNode = bm.boxes[i][j];
                }
            }
        }

        /*addEdges //boxBlocking : (Mata todas las edges)*/
        for (int i = 0; i < bm.c; i++)
        { /* Columnas */
            for (int j = 0; j < bm.r; j++)
            { /*Filas */
                if (!bm.boxBlocking[i][j])
                { //Si no es una pared no tiene edge
                 /* --> array[col][row] <--- */
                    /* --> array[0][0] <--- inferior izq */

                    if (isTeam1)
                    {
                        /* A la derecha (añadimos)*/
                        if (j < bm.r - 1 && !bm.boxBlocking[i][j + 1] && !bm.someTeam2(i, j + 1))
                            graph.AddEdge(bm.boxes[i][j], bm.boxes[i][j + 1]);

                        /* A la izquierda (añadimos)*/
                        if (j > 0 && !bm.boxBlocking[i][j - 1] && !bm.someTeam2(i, j - 1))
                            graph.AddEdge(bm.boxes[i][j], bm.boxes[i][j - 1]);

                        /* Arriba (añadimos)*/
                        if (i < bm.c - 1 && !bm.boxBlocking[i + 1][j] && !bm.someTeam2(i + 1, j))
                            graph.AddEdge(bm.boxes[i][j], bm.boxes[i + 1][j]);

                        /* Abajo (añadimos)*/
                        if (i > 0 && !bm.boxBlocking[i - 1][j] && !bm.someTeam2(i - 1, j))
                            graph.AddEdge(bm.boxes[i][j], bm.boxes[i - 1][j]);
                    }
                    else
                    {
                        /* A la derecha (añadimos)*/
                        if (j < bm.r - 1 && !bm.boxBlocking[i][j + 1] && !bm.someTeam1(i, j + 1))
                            graph.AddEdge(bm.boxes[i][j], bm.boxes[i][j + 1]);

                        /* A la izquierda (añadimos)*/
                        if (j > 0 && !bm.boxBlocking[i][j - 1] && !bm.someTeam1(i, j - 1))
                            graph.AddEdge(bm.boxes[i][j], bm.boxes[i][j - 1]);

                        /* Arriba (añadimos)*/
                        if (i < bm.c - 1 && !bm.boxBlocking[i + 1][j] && !bm.someTeam1(i + 1, j))
                            graph.AddEdge(bm.boxes[i][j], bm.boxes[i + 1][j]);

                        /* Abajo (añadimos)*/
                        if (i > 0 && !bm.boxBlocking[i - 1][j] && !bm.someTeam1(i - 1, j))
                            graph.AddEdge(bm.boxes[i][j], bm.boxes[i - 1][j]);
                    }


                }
            }
        }
    }

    /// <summary>
    /// Sets up an arc from the current position to 10 above toNode. The vertical launch speed
    /// sqrt((h − d/2)·2G), with d the absolute height difference, gives an apex h − d/2 above the
    /// start. Each horizontal speed is the distance over 2v/G, the time the arc takes to return to
    /// its start height. Example: h 12, d 20, 10 units across gives v = √199.2 ≈ 14.11 and a
    /// horizontal speed of 498 / 28.22 ≈ 17.65.
    /// </summary>
    private void initProjectileMotion(float h, GameObject toNode)
    {
        jumpTo = toNode.transform.position;
        jumpTo.y += 10;

        jumpFrom = this.transform.position;
        // Grid row and column come from world z and x divided by 10 and rounded. Their differences
        // steer the turn in Update and decide which axes projectileMotion moves.
        int fromRow = (int)Mathf.Round(this.transform.position.z / 10);
        int fromColumn = (int)Mathf.Round(this.transform.position.x / 10);

        int toRow = (int)Mathf.Round(jumpTo.z / 10);
        int toColumn = (int)Mathf.Round(jumpTo.x / 10);

        initialPosition = this.transform.position;
        float heightDifference = jumpFrom.y - jumpTo.y;
        if (heightDifference < 0)
        {
            heightDifference *= -1;
        }

        float verticalVelocity = Mathf.Sqrt((h - heightDifference / 2) * 2 * G);
        initialVelocity = Vector3.zero;
        initialVelocity.y = verticalVelocity;
        columnDifference = toColumn - fromColumn;
        rowDifference = toRow - fromRow;

        // A zero column or row difference leaves that velocity component at 0, so the arc holds
        // that axis.
        if (columnDifference > 0)
        {
            initialVelocity.x = (jumpTo.x - jumpFrom.x) * G / (2 * verticalVelocity);
        }
        else if (columnDifference < 0)
        {
            initialVelocity.x = (jumpTo.x - jumpFrom.x) * G / (2 * verticalVelocity);
        }

        if (rowDifference > 0)
        {
            initialVelocity.z = (jumpTo.z - jumpFrom.z) * G / (2 * verticalVelocity);
        }
        else if (rowDifference < 0)
        {
            initialVelocity.z = (jumpTo.z - jumpFrom.z) * G / (2 * verticalVelocity);
        }
        // Resetting t restarts the arc clock, and jumping hands Update to the jump branch, which
        // runs only after the turn when rotating is also set.
        t = 0;
        jumping = true;

    }

    /// <summary>
    /// Same arc setup as initProjectileMotion, but it ends by setting jumpingOtherTeam, so the
    /// landing records the tile into BattleManager instead of calling setAfterMove.
    /// </summary>
    private void initProjectileMotion_otherTeam(float h, GameObject toNode)
    {
        jumpTo = toNode.transform.position;
        jumpTo.y += 10;

        jumpFrom = this.transform.position;
        int fromRow = (int)Mathf.Round(this.transform.position.z / 10);
        int fromColumn = (int)Mathf.Round(this.transform.position.x / 10);

        int toRow = (int)Mathf.Round(jumpTo.z / 10);
        int toColumn = (int)Mathf.Round(jumpTo.x / 10);

        initialPosition = this.transform.position;
        float heightDifference = jumpFrom.y - jumpTo.y;
        if (heightDifference < 0)
        {
            heightDifference *= -1;
        }

        float verticalVelocity = Mathf.Sqrt((h - heightDifference / 2) * 2 * G);
        initialVelocity = Vector3.zero;
        initialVelocity.y = verticalVelocity;
        columnDifference = toColumn - fromColumn;
        rowDifference = toRow - fromRow;

        if (columnDifference > 0)
        {
            initialVelocity.x = (jumpTo.x - jumpFrom.x) * G / (2 * verticalVelocity);
        }
        else if (columnDifference < 0)
        {
            initialVelocity.x = (jumpTo.x - jumpFrom.x) * G / (2 * verticalVelocity);
        }

        if (rowDifference > 0)
        {
            initialVelocity.z = (jumpTo.z - jumpFrom.z) * G / (2 * verticalVelocity);
        }
        else if (rowDifference < 0)
        {
            initialVelocity.z = (jumpTo.z - jumpFrom.z) * G / (2 * verticalVelocity);
        }
        t = 0;
        jumpingOtherTeam = true;
    }

    /// <summary>
    /// Places the unit on the arc for time t instead of adding per-frame steps. The height always
    /// follows y0 + v·t − G·t²/2. x and z follow their linear terms only until the unit passes
    /// jumpTo on that axis in its travel direction, then stay where they are.
    /// </summary>
    private void projectileMotion()
    {
        t += Time.deltaTime;

        float x = this.transform.position.x;

        if ((columnDifference > 0 && this.transform.position.x < jumpTo.x) || (columnDifference < 0 && this.transform.position.x > jumpTo.x))
        {
            x = initialPosition.x + initialVelocity.x * t;
        }



        // With v 14.11, the apex comes at t = v/G ≈ 0.28 s, about 2.0 units above the start.
        float y = initialPosition.y + initialVelocity.y * t - G * Mathf.Pow(t, 2) / 2;

        float z = this.transform.position.z;
        if ((rowDifference > 0 && this.transform.position.z < jumpTo.z) || (rowDifference < 0 && this.transform.position.z > jumpTo.z))
        {

            z = initialPosition.z + initialVelocity.z * t;
        }


        this.transform.position = new Vector3(x, y, z);
    }

    /// <summary>
    /// Returns 1 / (2·sin(distance·G / v²)), using Pow with -1 as the reciprocal.
    /// </summary>
    private float angle(float distance, float verticalVelocity)
    {
        float angl = Mathf.Sin(distance * G / Mathf.Pow(verticalVelocity, 2));
        angl = Mathf.Pow(angl, -1) / 2;
        return angl;
    }

    /// <summary>
    /// Rounds each coordinate to the nearest whole unit, so landings don't carry the arc's
    /// fractional drift.
    /// </summary>
    private void roundPosition()
    {
        Vector3 roundedPosition;
        roundedPosition.x = Mathf.Round(this.transform.position.x);
        roundedPosition.y = Mathf.Round(this.transform.position.y);
        roundedPosition.z = Mathf.Round(this.transform.position.z);
        this.transform.position = roundedPosition;
    }

    /// <summary>
    /// Turns the waypoint at currentWP into a grid column and row and passes them to somePartner;
    /// callers pass currentWP as wp. The found flag and index are dropped, so only the step-aside
    /// request matters.
    /// </summary>
    private void somebody(int wp)
    {
        int column = (int)Mathf.Round(graph.getPathPoint(currentWP).transform.position.x / 10);
        int row = (int)Mathf.Round(graph.getPathPoint(currentWP).transform.position.z / 10);

        bool someone = false;

        somePartner(column,row,ref someone);
    }

    //        -1 --> no-one      0 - 4 --> team1[0-4]            5-9 --> team2[0,4]
    private int somePartner(int col, int row,ref bool someone)
    {
        // Scans this unit's own team arrays (numWB entries for team 1, numEn otherwise) for the
        // first unit recorded on this column and row. On a hit, that unit is told which way to
        // step and its index in its team's array is returned; otherwise the result is -1.
        BattleManager bm = GameObject.Find("Board").GetComponent<BattleManager>();

        int who = 0;
        if (this.isTeam1)
        {
            for(who = 0; who < bm.numWB; who++)
            {
                if(col == bm.teamColumn[who] && row == bm.teamRow[who])
                {
                    someone = true;
                    break;
                }
            }
        }
        else
        {
            for (who = 0; who < bm.numEn; who++)
            {
                if (col == bm.enemyColumn[who] && row == bm.enemyRow[who])
                {
                    someone = true;
                    break;
                }
            }
        }
        if (someone)
        {
            stepAsideDireccion(bm, who);
            return who;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Picks a step direction for teammate who from three tiles: the selected beast's recorded
    /// tile, the teammate's current tile, and the path tile after it at currentWP + 1. Both the row
    /// test and the column test run, so when both call setMove the column choice comes last.
    /// </summary>
    private void stepAsideDireccion(BattleManager bm, int who)
    {
        stepAside stepA;
        int bb_row;
        int bb_col;
        int obs_row;
        int obs_col;

        int next_row = (int)Mathf.Round(graph.getPathPoint(currentWP + 1).transform.position.z / 10);
        int next_col = (int)Mathf.Round(graph.getPathPoint(currentWP + 1).transform.position.x / 10);

        if (isTeam1)
        {
             // selected_Beast_Number indexes the same team arrays for the selected unit.
             bb_row = bm.teamRow[bm.selected_Beast_Number];          /*BESTIAL BLANCA*/
             bb_col = bm.teamColumn[bm.selected_Beast_Number];
             obs_row = (int)Mathf.Round(bm.weebeasts[who].transform.position.z / 10);     /* BM HACE REFERENCIA A LOS WEBEASTS PORQUE EQUIPO1 */
             obs_col = (int)Mathf.Round(bm.weebeasts[who].transform.position.x / 10);
        }
        else
        {
             bb_row = bm.enemyRow[bm.selected_Beast_Number];
             bb_col = bm.enemyColumn[bm.selected_Beast_Number];
             obs_row = (int)Mathf.Round(bm.enemies[who].transform.position.z / 10);     /* BM HACE REFERENCIA AL EQUIPO3 PORQUE EQUIPO2 */
             obs_col = (int)Mathf.Round(bm.enemies[who].transform.position.x / 10);
        }

        // The teammate's stepAside component comes from the same team list its position was read
        // from.
        if (isTeam1)
        {
            stepA = bm.weebeasts[who].GetComponent<stepAside>();
        }
        else
        {
            stepA = bm.enemies[who].GetComponent<stepAside>();
        }

        // Rows: same row as the selected beast with the next tile on it gives left; a lower row
        // than the selected beast with the next tile on the teammate's row gives right; a higher
        // row gives left. Example: selected at row 3, column 2 and teammate at row 3, column 3,
        // with next tile row 3, column 4, gives left here.
        if (bb_row == obs_row) /* Misma fila */
        {
            if (bb_row == next_row) //Obs y Next, TODOS EN MISMA FILA
            {
                stepA.setMove(stepAside.stepDirection.left);
            }                               //Si no, no quitamos
        }
        else if (bb_row > obs_row) /* Observed est pues eso, ni caso, izq */
        {
            if (obs_row == next_row) //Obs y Next, TODOS EN MISMA FILA
            {
                stepA.setMove(stepAside.stepDirection.right);
            }       //Si no, no quitamos
        }
        else if (bb_row < obs_row) /* Observado está pa las derechas */
        {
            if (obs_row == next_row) //Obs y Next, TODOS EN MISMA FILA
            {
                stepA.setMove(stepAside.stepDirection.left);
            }       //Si no, no quitamos
        }

        // Columns: same column with the next tile in it gives back; a lower column than the
        // selected beast with the next tile in the teammate's column gives back; a higher column
        // gives forward. In the example above, 2 < 3 but 3 ≠ 4, so no column move.
        if (bb_col == obs_col) /* Misma columna */
        {
            if (bb_col == next_col) /*Si el observado da el paso, nos apartamos????????? MISMACOL ->NEXTCOL*/
            {
                stepA.setMove(stepAside.stepDirection.back);
            }                          /* Si el observado no da el paso, no movemos*/
        }
        else if (bb_col > obs_col) //El observado está detrás // hay moverse AlanteP
        {
            if (obs_col == next_col) /*Si el observado da el paso */
            {
                stepA.setMove(stepAside.stepDirection.back);
            }
        }
        else if (bb_col < obs_col)//El observado está a alante // Hay que moverse ATRASP
        {
            if (obs_col == next_col) /*Si el observado da el paso */
            {
                stepA.setMove(stepAside.stepDirection.forward);
            }
        }
    }
}
