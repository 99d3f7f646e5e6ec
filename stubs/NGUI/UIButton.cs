// Stand-in for NGUI's UIButton (a UI library): a clickable button that can be enabled or disabled.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	[HideInInspector][SerializeField] bool mIsEnabled = true;

	/// <summary>
	/// Whether the button can be clicked. As in NGUI, a disabled button also has its collider
	/// turned off, so rays and clicks no longer find it.
	/// </summary>

	public bool isEnabled
	{
		get { return mIsEnabled; }
		set
		{
			mIsEnabled = value;
			Collider col = collider;
			if (col != null) col.enabled = value;
		}
	}
}
