// Stand-in for NGUI's UILabel (a UI library): holds the label's text.
using UnityEngine;

public class UILabel : UIWidget
{
	[HideInInspector][SerializeField] string mText = "";

	/// <summary>
	/// Text shown by the label; null is kept as an empty string, as NGUI does.
	/// </summary>

	public string text
	{
		get { return mText; }
		set { mText = (value == null) ? "" : value; }
	}
}
