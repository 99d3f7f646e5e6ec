/*
 * Forwards NGUI press, drag and scroll events to a UIDraggableCamera, so dragging this widget
 * moves that camera. Awake first takes the camera on the object tagged CameraGUI. If none is found
 * and a serialized target exists, it uses or adds one on the target and then clears the target;
 * otherwise it searches the parents.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Drag Camera")]
[ExecuteInEditMode]
public class UIDragCamera_TinyKingdoms : IgnoreTimeScale
{
	public GameObject tempCameraHolder;

	/// <summary>
	/// Camera controlled by the drag operations.
	/// </summary>
	
	public UIDraggableCamera draggableCamera;

	[SerializeField][HideInInspector] Component target;

	void Awake ()
	{
		tempCameraHolder = GameObject.FindWithTag ("CameraGUI");
		draggableCamera = tempCameraHolder.GetComponent<UIDraggableCamera>();

		if (target != null) 
		{
			if (draggableCamera == null)
			{
				draggableCamera = target.gameObject.GetComponent<UIDraggableCamera>();
				if (draggableCamera==null)draggableCamera = target.gameObject.AddComponent<UIDraggableCamera>();

			}
			target = null;
		}
		else if(draggableCamera==null) draggableCamera = NGUITools.FindInParents<UIDraggableCamera>(gameObject);
		
	}
	
	/// <summary>
	/// An event passes only while this component is enabled, its object is active and a camera was
	/// found.
	/// </summary>
	void OnPress (bool isPressed) {if (enabled && gameObject.activeSelf && draggableCamera!=null) draggableCamera.Press(isPressed);}
	void OnDrag (Vector2 delta) {if (enabled && gameObject.activeSelf && draggableCamera!=null) draggableCamera.Drag(delta);}
	void OnScroll (float delta) {if (enabled && gameObject.activeSelf && draggableCamera!=null) draggableCamera.Scroll(delta);}
	
}
