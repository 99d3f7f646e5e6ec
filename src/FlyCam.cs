/*
 * Flies this object around the waypoint loop that WaypointCam fills. Each frame it turns gradually
 * toward the current waypoint and moves along its own forward axis, so its path curves rather than
 * running straight. Once it comes within magnitudeMax of the waypoint, it targets the next one,
 * wrapping back to index zero after the last.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour {
	public float rotateSpeed = 1.0f;
	public float moveSpeed = 10f;
	public float magnitudeMax = 10f;

	private int currentWaypoint;

	void Update () {
		if (WaypointCam.waypoints.Length > 0) {
			Vector3 relativePos;
			relativePos = transform.InverseTransformPoint (new Vector3 (
				WaypointCam.waypoints [currentWaypoint].position.x, 
				WaypointCam.waypoints [currentWaypoint].position.y,
				WaypointCam.waypoints [currentWaypoint].position.z));
			
			Vector3 targetPos;
			targetPos = new Vector3 (
				WaypointCam.waypoints [currentWaypoint].position.x, 
				WaypointCam.waypoints [currentWaypoint].position.y,
				WaypointCam.waypoints [currentWaypoint].position.z);
			
			//rotate the camera
			Quaternion rotation = Quaternion.LookRotation (targetPos - transform.position);
			// The Slerp fraction is Time.deltaTime * rotateSpeed. At 60 fps with rotateSpeed 1,
			// each frame closes about 1/60 of the remaining angle.
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotateSpeed);
			
			//move the camera 
			Vector3 forward = transform.TransformDirection (Vector3.forward);
			transform.position += forward * moveSpeed * Time.deltaTime;
			
			// The distance is measured in local space, so it equals the world distance only at
			// unit scale.
			if (relativePos.magnitude < magnitudeMax) {
				currentWaypoint++;
					if (currentWaypoint >= WaypointCam.waypoints.Length) {
						currentWaypoint = 0;
				}
			}
		}
	}
}
