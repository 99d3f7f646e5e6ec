// Stand-in for NGUI's NGUITools (a UI library): helper functions for game objects.
using UnityEngine;

static public class NGUITools
{
	/// <summary>
	/// Finds the component of the given type on the object or on the nearest of its parents;
	/// null if there is none.
	/// </summary>

	static public T FindInParents<T> (GameObject go) where T : Component
	{
		if (go == null) return null;

		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.gameObject.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}
}
