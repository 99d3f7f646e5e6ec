using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The A* graph that AStarCharacter builds over BattleManager.boxes: one node per tile and a
/// directed edge for each step a unit may take (blocked tiles get none). AStar keeps the path it
/// finds, start and goal tiles both included, for getPathLength and getPathPoint; with no path
/// the length is 0.
/// </summary>
public class GraphOul {

	class Node {
		public GameObject id;
		public List<Node> edges = new List<Node>();
		public Node cameFrom;
		public float g;
		public float f;

		public Node(GameObject i) {
			id = i;
		}
	}

	List<Node> nodes = new List<Node>();
	Dictionary<GameObject, Node> nodeOf = new Dictionary<GameObject, Node>();
	List<GameObject> pathList = new List<GameObject>();

	/// <summary>
	/// Adds a tile. The flags hide the tile's renderer or switch off its collider; the board keeps
	/// both (false, false), since its tiles are shown and clicked.
	/// </summary>
	public void AddNode(GameObject id, bool removeRenderer, bool removeCollider) {
		if (id == null || findNode(id) != null)
			return;
		Node node = new Node(id);
		nodes.Add(node);
		nodeOf[id] = node;
		if (removeRenderer && id.renderer != null)
			id.renderer.enabled = false;
		if (removeCollider && id.collider != null)
			id.collider.enabled = false;
	}

	/// <summary>
	/// A one-way step from fromNode to toNode; both must have been added.
	/// </summary>
	public void AddEdge(GameObject fromNode, GameObject toNode) {
		Node from = findNode(fromNode);
		Node to = findNode(toNode);
		if (from != null && to != null && !from.edges.Contains(to))
			from.edges.Add(to);
	}

	/// <summary>
	/// Finds the shortest path from start to goal. Steps cost their distance on the ground (x and
	/// z), so tile heights do not lengthen a path. Returns false, and leaves the path empty, when
	/// the goal cannot be reached.
	/// </summary>
	public bool AStar(GameObject startId, GameObject goalId) {
		pathList.Clear();
		Node start = findNode(startId);
		Node goal = findNode(goalId);
		if (start == null || goal == null)
			return false;

		foreach (Node n in nodes) {
			n.cameFrom = null;
			n.g = float.MaxValue;
			n.f = float.MaxValue;
		}

		List<Node> open = new List<Node>();
		List<Node> closed = new List<Node>();
		start.g = 0;
		start.f = distance(start, goal);
		open.Add(start);

		while (open.Count > 0) {
			Node current = open[0];
			foreach (Node n in open) {
				if (n.f < current.f)
					current = n;
			}
			if (current == goal) {
				reconstructPath(start, goal);
				return true;
			}
			open.Remove(current);
			closed.Add(current);

			foreach (Node neighbour in current.edges) {
				if (closed.Contains(neighbour))
					continue;
				float g = current.g + distance(current, neighbour);
				if (g < neighbour.g) {
					neighbour.cameFrom = current;
					neighbour.g = g;
					neighbour.f = g + distance(neighbour, goal);
					if (!open.Contains(neighbour))
						open.Add(neighbour);
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Number of tiles on the last path found, start and goal included; 0 when there is none.
	/// </summary>
	public int getPathLength() {
		return pathList.Count;
	}

	/// <summary>
	/// The tile at this index of the path (0 is the start tile).
	/// </summary>
	public GameObject getPathPoint(int index) {
		return pathList[index];
	}

	/// <summary>
	/// Draws the edges in the editor's scene view and the path over them.
	/// </summary>
	public void debugDraw() {
		foreach (Node n in nodes) {
			foreach (Node e in n.edges)
				Debug.DrawLine(n.id.transform.position, e.id.transform.position, Color.red);
		}
		for (int i = 1; i < pathList.Count; i++)
			Debug.DrawLine(pathList[i - 1].transform.position, pathList[i].transform.position, Color.green);
	}

	Node findNode(GameObject id) {
		Node n;
		if (id == null || !nodeOf.TryGetValue(id, out n))
			return null;
		return n;
	}

	void reconstructPath(Node start, Node goal) {
		for (Node p = goal; p != null; p = p.cameFrom) {
			pathList.Insert(0, p.id);
			if (p == start)
				break;
		}
	}

	static float distance(Node a, Node b) {
		Vector3 d = a.id.transform.position - b.id.transform.position;
		d.y = 0;
		return d.magnitude;
	}
}
