/*
 * Moves a board unit across a 10 by 10 tile grid. FindPathTo rebuilds the node map from the
 * current game player's occupied and movement tiles, runs an A* search from the unit's current
 * cell to the target cell, and stores the waypoints in pathlist. Update then walks those waypoints
 * one segment per interpolation, snapping height to the ground below and turning toward the next
 * waypoint. When the last waypoint is reached, movement stops and any callback given to FindPathTo
 * runs once. Search state lives on the shared Node objects and both lists, so ResetSearchingNodes
 * runs before each search.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoardCharacterMovementController : MonoBehaviour {

  /// <summary>
  /// How UpdateMap classifies each cell; only NonWalkable cells are left out of the search, so
  /// occupied cells can still lie on a path.
  /// </summary>
  public enum NodeType {
    NonWalkable,
    Walkable,
    MonsterSameTeam
  }

  /// <summary>
  /// Waypoints in world units, with world x in x and world z in y, ordered from the start cell to
  /// the target cell.
  /// </summary>
  List<Vector2> pathlist = new List<Vector2>();
  bool facemovementdirection = true;
  /// <summary>
  /// Units per second along a path; divided by gridspacing it sets how fast time advances per
  /// segment.
  /// </summary>
  float movementSpeed = 10;
  /// <summary>
  /// World size of one cell, also used to turn the unit's world position into grid coordinates in
  /// FindPathTo.
  /// </summary>
  float gridspacing = 10;
  public float Speed {
    // Values below 10 are shifted up by 10 rather than clamped, then anything above 20 is capped:
    // 4 becomes 14, 15 stays 15, 25 becomes 20.
    set {
      movementSpeed = value;
      if(movementSpeed < 10) movementSpeed = 10 + value;
      if(movementSpeed > 20) {
        Debug.Log("Movement speed for monster was set higher than 20 so it will be clamped to 10");
        movementSpeed = 20;
      }
    }
  }

  GameTerrainHandler.PlacementTile _desiredLocation;
  /// <summary>
  /// Origin of the debug grid drawing; cell (j, i) starts at this offset plus (j*10, 0, i*10).
  /// </summary>
  Vector3 gridoffset = new Vector3(-5,10,-5);
  /// <summary>
  /// Indexed [row, column], that is [y, x], matching how UpdateMap fills it.
  /// </summary>
  Node[,] nodemap;
  /// <summary>
  /// Nodes still to expand; closedList stays empty during the search and is reused by
  /// CompileFinalPath to gather the route.
  /// </summary>
  List<Node> openList;
  List<Node> closedList;


  bool diagonalMovement = false;
  int moverListPosition = 0; //The list position that the unit is currently at
  bool move = false;
  /// <summary>
  /// Progress from 0 to 1 along the current segment between pathlist[moverListPosition] and the
  /// next waypoint.
  /// </summary>
  float time = 0f;

  /// <summary>
  /// Run once when Update reaches the end of the path, then cleared.
  /// </summary>
  System.Action EndOfPathAction;

  public bool IsMoving { get { return move; } }

  void Start () {

  }

  /// <summary>
  /// Draws the grid with Debug.DrawLine: red and green edges per cell, black closing edges on the
  /// last row and column, a red cross on each NonWalkable cell, and the current path as a line at
  /// height 2.5.
  /// </summary>
  void OnDrawGizmos1() {

    if (nodemap == null) return;

    for(int i = 0; i < nodemap.GetLength(0); i++){
      for(int j = 0; j < nodemap.GetLength(1); j++){

      Debug.DrawLine(gridoffset+new Vector3(j*10,0,i*10),gridoffset+new Vector3((j+1)*10,0,i*10),Color.red);
      Debug.DrawLine(gridoffset+new Vector3(j*10,0,i*10),gridoffset+new Vector3(j*10,0,(i+1)*10),Color.green);

      if(i == nodemap.GetLength(0)-1) Debug.DrawLine(gridoffset+new Vector3(j*10,0,(i+1)*10),gridoffset+new Vector3((j+1)*10,0,(i+1)*10),Color.black);
      if(j == nodemap.GetLength(1)-1) Debug.DrawLine(gridoffset+new Vector3((j+1)*10,0,i*10),gridoffset+new Vector3((j+1)*10,0,(i+1)*10),Color.black);

      if(i < nodemap.GetLength(0) && j < nodemap.GetLength(1)){
          if(nodemap[i,j].nodetype == NodeType.NonWalkable) {
          Debug.DrawLine(gridoffset+new Vector3(j*10,0,i*10),gridoffset+new Vector3((j+1)*10,0,(i+1)*10),Color.red);
          Debug.DrawLine(gridoffset+new Vector3((j+1)*10,0,i*10),gridoffset+new Vector3(j*10,0,(i+1)*10),Color.red);
        }
      }


      }
    }

    if(pathlist.Count > 0)
    for(int i = 1; i < pathlist.Count; i++)
    {
      Vector3 node1 = new Vector3(pathlist[i-1].x,2.5f,pathlist[i-1].y);
      Vector3 node2 = new Vector3(pathlist[i].x,2.5f,pathlist[i].y);
      Debug.DrawLine(node1,node2);
    }
  }


  void Update () {
    if(move) {
      if(moverListPosition+1 >= pathlist.Count) { //If there the find path is too short then stop moving
        move = false;

        // A path of zero or one waypoint stops at once and still runs the callback; clearing it
        // afterwards stops it firing again for a later path that has no callback.
        if(EndOfPathAction != null) {
          EndOfPathAction();
          EndOfPathAction = null;
        }

        return;
      }

      if(time < 1) {
        // At the default speed 10 and spacing 10, time grows by deltaTime each frame, so a segment
        // takes one second; at speed 20 it takes half a second.
        time+= (Time.deltaTime * (movementSpeed/gridspacing))*1;
        Vector3 v3 = Vector3.Lerp(new Vector3(pathlist[moverListPosition].x,0,pathlist[moverListPosition].y),
                                  new Vector3(pathlist[moverListPosition+1].x,0,pathlist[moverListPosition+1].y),time);

        RaycastHit ray;
        // The ray starts 30 units above the unit's x and z from before this frame's move and
        // points straight down, so the unit sits on the collider below; with no hit, y stays 0
        // from the lerp.
        if(Physics.Raycast(new Ray(new Vector3(transform.position.x, 30, transform.position.z), -Vector3.up), out ray)) {
          v3.y = ray.point.y;
        }

        this.transform.position = v3;

        if(facemovementdirection) {
          // The target point uses the unit's own height, so the look direction is level and only
          // yaw changes; a Slerp factor of deltaTime times speed makes faster units turn faster.
          int dir = moverListPosition+1;
          Vector3 directionToPath = new Vector3(pathlist[dir].x, this.transform.position.y,pathlist[dir].y) - this.transform.position;
          if(directionToPath != Vector3.zero) {
            Quaternion r = Quaternion.LookRotation(directionToPath);
            Vector3 r2 = r.eulerAngles;
            r.x = 0; r.z = 0;
            this.transform.rotation =
              Quaternion.Slerp(this.transform.rotation,
                               Quaternion.Euler(r2),
                               (Time.deltaTime * movementSpeed));
          }
        }
      }
      else {
        // Segment finished: step to the next waypoint and restart interpolation, discarding any
        // overshoot above 1.
        moverListPosition++;
        time = 0;
      }
    }
  }

  /// <summary>
  /// Restarts interpolation at the start of the current segment without changing moverListPosition
  /// or pathlist.
  /// </summary>
  void ResetMovementControls() {
    time = 0;
    move = true;
  }


  /// <summary>
  /// Rebuilds the whole 10 by 10 map on every call from the current game player's state: cells
  /// reported as occupied become MonsterSameTeam, all others NonWalkable, then every movement tile
  /// is marked Walkable, overriding either. Movement tile coordinates must lie in 0..9 to index the
  /// array.
  /// </summary>
  void UpdateMap() {
    int nodeW = 10;
    int nodeH = 10;

    nodemap = new Node[nodeH, nodeW]; //[row,col]

    for (int i = 0; i < nodeH; i++)
    {
      for (int j = 0; j < nodeW; j++)
      {
        Node n = new Node();

        n.pos.x = j;
        n.pos.y = i;

        bool tileoccupied = GameFlowManager.Instance.CurrentGamePlayer.IsTileOccupided(j,i);
        if(tileoccupied) { //The tile is occupied so we can shift (?) into it
          n.nodetype = NodeType.MonsterSameTeam;
        }
        else
        {
          n.nodetype = NodeType.NonWalkable;
        }


        // Neighbour arrays keep a fixed length with one slot per direction; a slot left null means
        // no connection that way.
        if(!diagonalMovement) n.neighbours = new Node[4];
        else n.neighbours = new Node[8];

        nodemap[i, j] = n;
      }
    }


    List<GameTerrainHandler.PlacementTile> listTiles = GameFlowManager.Instance.CurrentGamePlayer.GetMovementTiles();

    foreach(GameTerrainHandler.PlacementTile tile in listTiles) {
      nodemap[tile.yPosition, tile.xPosition].nodetype = NodeType.Walkable;
    }



    for (int i = 0; i < nodeH; i++)
    {
      for (int j = 0; j < nodeW; j++)
      {
        Node n = nodemap[i,j];
        // NonWalkable nodes get no neighbour array at all, so the search never expands them.
        if(n.nodetype == NodeType.NonWalkable) {
          n.neighbours = null;
        }
        else
        {
          //Check the 4 directions around that cell
          Vector2[] direction;

          // The Vector3 values convert implicitly to Vector2, dropping z; each entry is (column,
          // row) of a candidate neighbour.
          if(!diagonalMovement) direction = new Vector2[] {new Vector3(j  ,i+1),
                                                           new Vector3(j  ,i-1),
                                                           new Vector3(j+1,i  ),
                                                           new Vector3(j-1,i  )};

          else direction = new Vector2[] {new Vector3(j  ,i+1), //Up
                                          new Vector3(j  ,i-1), //Down
                                          new Vector3(j+1,i  ), //Right
                                          new Vector3(j-1,i  ), //Left
                                          new Vector3(j+1,i+1),
                                          new Vector3(j-1,i-1),
                                          new Vector3(j+1,i-1),
                                          new Vector3(j-1,i+1)};

          for(int k = 0; k < direction.Length; k++)
          {
            Vector2 d = direction[k];
            if(d.x < 0 || d.x > (nodeW - 1) ||
               d.y < 0 || d.y > (nodeH - 1)) continue; //Invalid array coordinate so skip this direction

            int xcoord = (int)d.x;
            int ycoord = (int)d.y;


            Node vnode = nodemap[ycoord,xcoord];
            if(vnode == null) continue;
            if(vnode.nodetype == NodeType.NonWalkable) continue; //Node is invalid

            // Slot k matches direction k, so for a cell in column 0 the left slot, index 3, stays
            // null.
            n.neighbours[k] = vnode;
          }


        }
      }
    }
  }

  /// <summary>
  /// Clears both lists and marks every node unvisited with maximal costs, so a new search starts
  /// fresh; parentNode is left alone because it is set whenever a node is first reached.
  /// </summary>
  void ResetSearchingNodes()
  {
    if(openList == null) openList = new List<Node>();
    if(closedList == null) closedList = new List<Node>();

    openList.Clear();
    closedList.Clear();

    int nodeW = 10;
    int nodeH = 10;
    for (int i = 0; i < nodeH; i++)
    {
      for (int j = 0; j < nodeW; j++)
      {
        Node n = nodemap[i,j];
        if(n == null) continue;
        n.inOpenList = false;
        n.inClosedList = false;
        n.distanceTraveled = float.MaxValue;
        n.distanceToGoal = float.MaxValue;
      }
    }
  }


  /// <summary>
  /// A* over nodemap with a cost of 1 per step and the Manhattan heuristic; distanceToGoal holds
  /// the total estimate used to pick the next node. Coordinates are column then row. Returns
  /// world-space waypoints from start to end, or an empty list when start equals end or the open
  /// list runs out.
  /// </summary>
  List<Vector2> FindPath(int sx,int sy, int ex, int ey) {
    if(sx == ex && sy == ey) return new List<Vector2>(); //If the start and end spot are the same then just return an empty path

    ResetSearchingNodes();

    Node startNode = nodemap[sy, sx];
    Node endNode = nodemap[ey, ex];

    startNode.inOpenList = true;
    startNode.distanceToGoal = GetHeuristicValue(sx,sy,ex,ey);
    startNode.distanceTraveled = 0; //Distance from starting node to itself is 0

    //Add the start node to the iterating list
    openList.Add(startNode);

    while(openList.Count > 0) {
      Node currentNode = GetBestNode();
      if(currentNode == null) break;
      // Reaching the goal ends the search at once; the parent links set below give the route.
      if(currentNode == endNode) return CompileFinalPath(startNode, endNode);
      for(int i = 0; i < currentNode.neighbours.Length; i++) {
        Node neighborNode = currentNode.neighbours[i];
        if(neighborNode == null) continue;
        if(neighborNode.nodetype == NodeType.NonWalkable) continue;

        float distanceTraveled = currentNode.distanceTraveled+1; //There is no node weight so just incriment the distance traveled counter

        float heuristicValue = GetHeuristicValue((int)neighborNode.pos.x,(int)neighborNode.pos.y, ex, ey);
        //If the node is NOT in the open list or the closed list
        if(!neighborNode.inOpenList && !neighborNode.inClosedList) {
          neighborNode.distanceTraveled = distanceTraveled;
          neighborNode.distanceToGoal = distanceTraveled + heuristicValue;
          neighborNode.parentNode = currentNode;
          neighborNode.inOpenList = true;
          openList.Add(neighborNode);

        }
        //If the node IS in the open list or closed list
        else if(neighborNode.inOpenList || neighborNode.inClosedList) {
          //If your distance traveled is better (NOT greater) then this nodes distance traveled
          if(neighborNode.distanceTraveled > distanceTraveled) {
            //Update that node
            neighborNode.distanceTraveled = distanceTraveled;
            // A shorter route updates a node seen before, including one already expanded, but that
            // node is not added to openList again.
            neighborNode.distanceToGoal = distanceTraveled + heuristicValue;
            neighborNode.parentNode = currentNode;
            //Should already be in the list so don't have to add again
          }
        }


      }

      // The expanded node leaves the open list and is only flagged as closed; closedList itself is
      // not filled here.
      openList.Remove(currentNode);
      currentNode.inClosedList = true;
    }
    return new List<Vector2>(); //No path?
  }

  bool IsInOpenList(Node node) { return openList.Contains(node); }

  bool IsInClosedList(Node node) { return closedList.Contains(node); }


  /// <summary>
  /// Walks parent links from the end node back to the start, collecting them in closedList, then
  /// reads that list backwards so the result runs start to end, scaling each cell by 10 into world
  /// units: cells (0,0), (1,0), (1,1) give waypoints (0,0), (10,0), (10,10).
  /// </summary>
  List<Vector2> CompileFinalPath(Node startNode, Node endNode) {
    closedList.Add(endNode); //Add the end node

    Node current = endNode.parentNode;
    while(current != startNode) {
      closedList.Add(current);
      current = current.parentNode;
    }


    closedList.Add(startNode);


    List<Vector2> returnvert = new List<Vector2>();
    for (int i = closedList.Count-1; i >= 0; i--) { //Reverse the list
      returnvert.Add(new Vector2((closedList[i].pos.x)*10, (closedList[i].pos.y)*10));
    }
    return returnvert;
  }

  /// <summary>
  /// Manhattan distance: from (2,3) to (5,1) it is 3 + 2 = 5, which never overestimates a
  /// four-direction route with unit step cost.
  /// </summary>
  float GetHeuristicValue(int sx,int sy,int ex,int ey) {
    return Mathf.Abs(sx - ex) + Mathf.Abs(sy - ey);
  }

  /// <summary>
  /// Linear scan for the open node with the lowest distanceToGoal; ties keep the earlier entry, and
  /// openList[0] is returned when no entry is below float.MaxValue.
  /// </summary>
  Node GetBestNode() {
    Node currentNode = openList[0];
    float closestConnectionNode = float.MaxValue;
    for(int i = 0; i < openList.Count; i++) {
      //Calculate the total path distance of the node + all of its next connections
      if(openList[i].distanceToGoal < closestConnectionNode) {
        currentNode = openList[i];
        closestConnectionNode = currentNode.distanceToGoal;
      }
    }
  return currentNode;
  }

  /// <summary>
  /// The target x and z are grid cells, not world units. The start cell comes from truncating the
  /// unit's world position divided by gridspacing: x 37 and z 12.5 give cell (3, 1). The new path
  /// replaces the old one and movement restarts from its first waypoint, while a callback set
  /// earlier stays pending.
  /// </summary>
  public void FindPathTo(int x, int z) {
    UpdateMap();
    int gridX = (int)(this.transform.position.x / gridspacing);
    int gridZ = (int)(this.transform.position.z / gridspacing);
    pathlist = FindPath(gridX, gridZ, x, z);

    time = 0; //Reset the time that the npc will move from the previous node
    moverListPosition = 0;
    move = true;
  }

  /// <summary>
  /// The callback is stored before the search so it runs when Update finishes this path, replacing
  /// any earlier pending one.
  /// </summary>
  public void FindPathTo(int x, int z, System.Action callback) {
    this.EndOfPathAction = callback;
    FindPathTo(x,z);
  }

  /// <summary>
  /// One cell's search record: pos.x is its column and pos.y its row, distanceTraveled counts steps
  /// from the start, and distanceToGoal is that count plus the heuristic.
  /// </summary>
  public class Node {
    public Vector2 pos;
    public Node[] neighbours;
    public Node parentNode;
    public NodeType nodetype = NodeType.Walkable;
    public bool inOpenList = false;
    public bool inClosedList = false;
    public float distanceToGoal;
    public float distanceTraveled;
  }

}
