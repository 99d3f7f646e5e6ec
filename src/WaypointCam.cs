/*
 * Publishes the Transforms of this object and its children as the static waypoints array that
 * FlyCam reads. It also draws sphere gizmos at each one.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour
{
	public static Transform[] waypoints;
	public Color WaypointsColor=new Color(1.0f,0.0f,0.0f,1.0f);
	public bool draw=true;
	
	void Awake()
	{
		// GetComponentsInChildren includes this object's own Transform, so the parent itself
		// becomes waypoint 0.
		waypoints = gameObject.GetComponentsInChildren<Transform>();
	}
	
	void OnDrawGizmos()
	{
		if(draw){
		// Refilled here so the gizmos follow children that are added or moved in the editor.
		waypoints = gameObject.GetComponentsInChildren<Transform>();
		foreach (var waypoint in waypoints) {
			Gizmos.color=WaypointsColor;
			Gizmos.DrawSphere(waypoint.position,1f);
			Gizmos.color=WaypointsColor;
			Gizmos.DrawWireSphere(waypoint.position,6f);
			}
			
		}
	}
	
}
