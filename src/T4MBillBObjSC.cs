/*
 * A component with two Inspector-hidden fields, a Renderer and a Transform.
 */
using UnityEngine;

public class T4MBillBObjSC : MonoBehaviour {
	[HideInInspector]
	public Renderer Render;
	[HideInInspector]
	public Transform Transf;
}
