// Stand-in for NGUI's UISlider (a UI library): a slider holding a value between 0 and 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[HideInInspector][SerializeField] float rawValue = 1f;

	/// <summary>
	/// Value of the slider, kept within 0 to 1. The game reads it every frame, so no change
	/// notification is sent.
	/// </summary>

	public float sliderValue
	{
		get { return rawValue; }
		set { rawValue = Mathf.Clamp01(value); }
	}
}
