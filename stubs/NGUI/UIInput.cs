// Stand-in for NGUI's UIInput (a UI library): an input field holding the text typed into it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	[HideInInspector][SerializeField] string mText = "";

	/// <summary>
	/// Current text of the input field; null is kept as an empty string.
	/// </summary>

	public string text
	{
		get { return mText; }
		set { mText = (value == null) ? "" : value; }
	}
}
