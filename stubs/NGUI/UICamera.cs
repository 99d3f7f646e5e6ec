// Stand-in for NGUI's UICamera (a UI library): the UI event camera; keeps the selected object and tells it of selection.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static GameObject mSel;

	/// <summary>
	/// Object that has the selection. Changing it sends OnSelect(false) to the one that had it and
	/// OnSelect(true) to the new one.
	/// </summary>

	static public GameObject selectedObject
	{
		get
		{
			return (mSel != null) ? mSel : null;
		}
		set
		{
			if (mSel == value) return;

			GameObject old = mSel;
			mSel = value;

			if (old != null) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
			if (value != null && mSel == value) value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
		}
	}
}
