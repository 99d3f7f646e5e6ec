/*
 * Plays a short out-and-back sidestep. setMove records the start position, disables AStarCharacter
 * and loops the Walk animation. Update then moves the character along one world axis until it is
 * distance units away, turns it round, and once it passes the start snaps it back, re-enables
 * AStarCharacter and loops Idle. Further setMove calls are ignored while a step is running.
 */
using UnityEngine;

public class stepAside : MonoBehaviour {

	
	bool going;
	Vector3 initPosition;
	float speed = 3.7f;
	/// <summary>
	/// At 3.7 units per second a 4.5-unit step takes about 1.2 s out and the same back.
	/// </summary>
	float distance = 4.5f;
	public enum stepDirection {forward, left, right, back, none};
	stepDirection dir = stepDirection.none;
	AStarCharacter aStar;
	
	// Use this for initialization
	void Start () {
		
		aStar = gameObject.GetComponent<AStarCharacter>();
		
	}
	
	void Update () {
		
		if(dir != stepDirection.none)
			move();
		
	}
	
	public void setMove(stepDirection d)
	{
		if(dir == stepDirection.none)
		{
			dir = d;
			initPosition = transform.position;
			aStar.enabled = false;
			// going is true on the outbound leg and false on the return.
			going = true;
			this.GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
			this.GetComponentInChildren<Animation>().Play("Walk");
		}
	}
	
	/// <summary>
	/// Steps along world x or z, the axes that the checks use, whichever way the character faces.
	/// </summary>
	void move()
	{
		switch (dir)
		{
		case stepDirection.forward:
			if(going)
				transform.Translate(Time.deltaTime*speed, 0,0, Space.World);
			else
				transform.Translate(Time.deltaTime*speed*-1, 0,0, Space.World);
			
			// The turn happens on the first frame at or past initPosition.x + distance, so how far
			// it overshoots depends on frame time.
			if(transform.position.x >= initPosition.x + distance)
				going = false;
			else if (transform.position.x < initPosition.x) {
				// Crossing back past the start sets every coordinate to initPosition, which undoes
				// the overshoot and any drift on other axes.
				transform.position = initPosition;
				dir = stepDirection.none;
				aStar.enabled = true;
				this.GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
				this.GetComponentInChildren<Animation>().Play("Idle");
			}
			break;
		case stepDirection.back:
			if(going)
				transform.Translate(Time.deltaTime*speed*-1, 0,0, Space.World);
			else
				transform.Translate(Time.deltaTime*speed, 0,0, Space.World);
			
			if(transform.position.x <= initPosition.x - distance)
				going = false;
			else if (transform.position.x > initPosition.x) {
				transform.position = initPosition;
				dir = stepDirection.none;
				aStar.enabled = true;
				this.GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
				this.GetComponentInChildren<Animation>().Play("Idle");
			}
			break;
		// left and right use world z, with left going +z and right going −z, just as forward goes
		// +x and back goes −x.
		case stepDirection.left:
			if(going)
				transform.Translate(0, 0, Time.deltaTime*speed, Space.World);
			else
				transform.Translate(0, 0, Time.deltaTime*speed*-1, Space.World);
			
			if(transform.position.z >= initPosition.z + distance)
				going = false;
			else if (transform.position.z < initPosition.z) {
				transform.position = initPosition;
				dir = stepDirection.none;
				aStar.enabled = true;
				this.GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
				this.GetComponentInChildren<Animation>().Play("Idle");
			}
			break;
		case stepDirection.right:
			if(going)
				transform.Translate(0, 0, Time.deltaTime*speed*-1, Space.World);
			else
				transform.Translate(0, 0, Time.deltaTime*speed, Space.World);
			
			
			if(transform.position.z <= initPosition.z - distance)
				going = false;
			else if (transform.position.z > initPosition.z) {
				transform.position = initPosition;
				dir = stepDirection.none;
				aStar.enabled = true;
				this.GetComponentInChildren<Animation>().wrapMode = WrapMode.Loop;
				this.GetComponentInChildren<Animation>().Play("Idle");
			}
			break;
			
			
		default:
			break;
		}
	}
	
}
