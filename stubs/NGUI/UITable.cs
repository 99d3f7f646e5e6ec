// Stand-in for NGUI's UITable (a UI library): lays its active children out in a table, row by row.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	/// <summary>
	/// Cells per row; 0 puts every child in one row.
	/// </summary>

	public int columns = 0;

	/// <summary>
	/// Space left on each side of every cell.
	/// </summary>

	public Vector2 padding = new Vector2(0f, 0f);

	void Start ()
	{
		Reposition();
	}

	/// <summary>
	/// Places the active children in cells going right and then down from the table's origin. A
	/// child's size is the size of its widgets (an NGUI 2.x widget is as big as its scale); each
	/// column is as wide as its widest cell, each row as tall as its tallest, and a child's
	/// widgets are put at the top left corner of its cell.
	/// </summary>

	public void Reposition ()
	{
		List<Transform> children = new List<Transform>();

		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf) children.Add(child);
		}

		int count = children.Count;
		if (count == 0) return;

		int perRow = (columns > 0) ? columns : count;
		int rows = (count + perRow - 1) / perRow;
		float[] minX = new float[count];
		float[] maxX = new float[count];
		float[] minY = new float[count];
		float[] maxY = new float[count];
		float[] colWidth = new float[perRow];
		float[] rowHeight = new float[rows];

		for (int i = 0; i < count; ++i)
		{
			Transform t = children[i];
			bool found = false;
			minX[i] = maxX[i] = minY[i] = maxY[i] = 0f;
			AddWidgetBounds(t, 0f, 0f, 1f, 1f, ref found, ref minX[i], ref maxX[i], ref minY[i], ref maxY[i]);

			// Bounds relative to the child's own origin; a child without widgets takes no room.
			if (found)
			{
				minX[i] -= t.localPosition.x;
				maxX[i] -= t.localPosition.x;
				minY[i] -= t.localPosition.y;
				maxY[i] -= t.localPosition.y;
			}

			int c = i % perRow;
			int r = i / perRow;
			colWidth[c] = Mathf.Max(colWidth[c], maxX[i] - minX[i]);
			rowHeight[r] = Mathf.Max(rowHeight[r], maxY[i] - minY[i]);
		}

		float y = 0f;

		for (int r = 0; r < rows; ++r)
		{
			float x = 0f;

			for (int c = 0; c < perRow; ++c)
			{
				int i = r * perRow + c;
				if (i >= count) break;

				Transform t = children[i];
				Vector3 pos = t.localPosition;
				pos.x = x + padding.x - minX[i];
				pos.y = -(y + padding.y) - maxY[i];
				t.localPosition = pos;

				x += colWidth[c] + padding.x * 2f;
			}
			y += rowHeight[r] + padding.y * 2f;
		}
	}

	/// <summary>
	/// Grows the bounds, in the table's space, by the active widgets of the node and its
	/// children. (ox, oy, sx, sy) map the node's parent space to the table's space; rotation is
	/// not taken into account. Each widget is centred on its object and sized by its scale.
	/// </summary>

	static void AddWidgetBounds (Transform node, float ox, float oy, float sx, float sy,
		ref bool found, ref float minX, ref float maxX, ref float minY, ref float maxY)
	{
		if (!node.gameObject.activeSelf) return;

		float nox = ox + sx * node.localPosition.x;
		float noy = oy + sy * node.localPosition.y;
		float nsx = sx * node.localScale.x;
		float nsy = sy * node.localScale.y;

		if (node.GetComponent<UIWidget>() != null)
		{
			float hx = Mathf.Abs(nsx) * 0.5f;
			float hy = Mathf.Abs(nsy) * 0.5f;

			if (!found)
			{
				minX = nox - hx; maxX = nox + hx;
				minY = noy - hy; maxY = noy + hy;
				found = true;
			}
			else
			{
				minX = Mathf.Min(minX, nox - hx); maxX = Mathf.Max(maxX, nox + hx);
				minY = Mathf.Min(minY, noy - hy); maxY = Mathf.Max(maxY, noy + hy);
			}
		}

		for (int i = 0; i < node.childCount; ++i)
			AddWidgetBounds(node.GetChild(i), nox, noy, nsx, nsy, ref found, ref minX, ref maxX, ref minY, ref maxY);
	}
}
