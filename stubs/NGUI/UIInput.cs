// Stand-in for NGUI's UIInput (a UI library): an input field holding the text typed into it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	[HideInInspector][SerializeField] string mText = "";

	/// <summary>The label that shows the text typed in.</summary>
	public UILabel label;

	/// <summary>
	/// Current text of the input field; null is kept as an empty string.
	/// </summary>

	public string text
	{
		get { return mText; }
		set
		{
			mText = (value == null) ? "" : value;
			if (label != null) label.text = mText;
		}
	}
}
