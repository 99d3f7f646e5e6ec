// Stand-in for NGUI's UIWidget (a UI library): the base of the drawn widgets, holding their colour.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	[HideInInspector][SerializeField] Color mColor = Color.white;

	/// <summary>
	/// Colour the widget is tinted with (white by default).
	/// </summary>

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}
}
