// Stand-in for NGUI's UIDraggableCamera (a UI library): moves its camera when the UI is dragged or scrolled.
using UnityEngine;

public class UIDraggableCamera : IgnoreTimeScale
{
	/// <summary>
	/// How much the camera moves per unit dragged, on each axis; (1, 0) scrolls sideways only.
	/// </summary>

	public Vector2 scale = new Vector2(1f, 1f);

	/// <summary>
	/// How far one unit of mouse wheel moves the camera along scale; 0 (NGUI's default) leaves
	/// the wheel unused.
	/// </summary>

	public float scrollWheelFactor = 0f;

	bool mPressed = false;

	/// <summary>
	/// A press starts or ends a drag.
	/// </summary>

	public void Press (bool isPressed)
	{
		mPressed = isPressed;
	}

	/// <summary>
	/// Moves the camera against the drag, so the content follows the pointer.
	/// </summary>

	public void Drag (Vector2 delta)
	{
		Vector3 pos = transform.localPosition;
		pos.x -= delta.x * scale.x;
		pos.y -= delta.y * scale.y;
		transform.localPosition = pos;
	}

	/// <summary>
	/// Moves the camera along scale by the wheel delta times scrollWheelFactor.
	/// </summary>

	public void Scroll (float delta)
	{
		if (!enabled || !gameObject.activeSelf) return;

		Vector3 pos = transform.localPosition;
		pos.x += delta * scrollWheelFactor * scale.x;
		pos.y += delta * scrollWheelFactor * scale.y;
		transform.localPosition = pos;
	}
}
