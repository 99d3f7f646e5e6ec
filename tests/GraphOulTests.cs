using UnityEngine;
using Xunit;

public class GraphOulTests
{
	// A board as BattleManager lays it out (boxes[column][row] at x = column*10, z = row*10), with
	// the edges AStarCharacter.updateEdges adds: a step to each unblocked side neighbour, none
	// out of a blocked tile.
	static GraphOul Board(GameObject[][] boxes, bool[][] blocked)
	{
		int c = boxes.Length, r = boxes[0].Length;
		GraphOul graph = new GraphOul();
		for (int i = 0; i < c; i++)
			for (int j = 0; j < r; j++)
				graph.AddNode(boxes[i][j], false, false);
		for (int i = 0; i < c; i++)
			for (int j = 0; j < r; j++)
			{
				if (blocked[i][j]) continue;
				if (j < r - 1 && !blocked[i][j + 1]) graph.AddEdge(boxes[i][j], boxes[i][j + 1]);
				if (j > 0 && !blocked[i][j - 1]) graph.AddEdge(boxes[i][j], boxes[i][j - 1]);
				if (i < c - 1 && !blocked[i + 1][j]) graph.AddEdge(boxes[i][j], boxes[i + 1][j]);
				if (i > 0 && !blocked[i - 1][j]) graph.AddEdge(boxes[i][j], boxes[i - 1][j]);
			}
		return graph;
	}

	static GameObject[][] Boxes(int c, int r)
	{
		GameObject[][] boxes = new GameObject[c][];
		for (int i = 0; i < c; i++)
		{
			boxes[i] = new GameObject[r];
			for (int j = 0; j < r; j++)
			{
				boxes[i][j] = new GameObject("box" + i + "-" + j);
				boxes[i][j].transform.position = new Vector3(i * 10, 0, j * 10);
			}
		}
		return boxes;
	}

	static bool[][] Open(int c, int r)
	{
		bool[][] blocked = new bool[c][];
		for (int i = 0; i < c; i++) blocked[i] = new bool[r];
		return blocked;
	}

	[Fact]
	public void FindsTheShortestPathAroundBlockedTiles()
	{
		GameObject[][] boxes = Boxes(5, 5);
		bool[][] blocked = Open(5, 5);
		// A wall on column 2, rows 0-3: from (0,0) to (4,0) the way is over row 4.
		for (int j = 0; j < 4; j++) blocked[2][j] = true;
		GraphOul graph = Board(boxes, blocked);

		Assert.True(graph.AStar(boxes[0][0], boxes[4][0]));

		// 4 steps up, 4 across, 4 down: 12 steps, 13 tiles with start and goal.
		Assert.Equal(13, graph.getPathLength());
		Assert.Same(boxes[0][0], graph.getPathPoint(0));
		Assert.Same(boxes[4][0], graph.getPathPoint(12));
		Assert.Same(boxes[2][4], graph.getPathPoint(6));
		for (int k = 0; k < graph.getPathLength(); k++)
		{
			Vector3 p = graph.getPathPoint(k).transform.position;
			Assert.False(blocked[(int)(p.x / 10)][(int)(p.z / 10)]);
			if (k > 0)
				Assert.Equal(10f, Vector3.Distance(p, graph.getPathPoint(k - 1).transform.position), 3);
		}

		// Open ground: the straight line, as isPossibleToMove counts it (2 steps = 3 tiles).
		Assert.True(graph.AStar(boxes[0][4], boxes[0][2]));
		Assert.Equal(3, graph.getPathLength());
	}

	[Fact]
	public void ReportsNoPathWhereThereIsNone()
	{
		GameObject[][] boxes = Boxes(5, 5);
		bool[][] blocked = Open(5, 5);
		// A full wall on column 2 cuts the board in two.
		for (int j = 0; j < 5; j++) blocked[2][j] = true;
		GraphOul graph = Board(boxes, blocked);

		Assert.True(graph.AStar(boxes[0][0], boxes[1][4]));
		Assert.False(graph.AStar(boxes[0][0], boxes[4][0]));
		// No path: length 0 (the stale path is gone), which AStarCharacter reads as "cannot move".
		Assert.Equal(0, graph.getPathLength());
		// A blocked tile cannot be entered either.
		Assert.False(graph.AStar(boxes[0][0], boxes[2][2]));
		Assert.Equal(0, graph.getPathLength());
	}
}
