/*
 * Start spawns num × num copies of model in a grid running toward negative x and z. Update moves
 * this object 5 units per press of A, D, W or S.
 */
using UnityEngine;

public class testLOD : MonoBehaviour {
	
	public GameObject model;
	public int num;
	public int spacing;
	// Use this for initialization
	void Start () {
		for (int i=0;i<num;i++) 
		{
			// For example, num 3 and spacing 2 put the copies at x and z values of 0, -2 and -4.
			Vector3 pos = new Vector3(0,0,0-(i*spacing));
			for (int j=0;j<num;j++)
			{
				Instantiate(model,pos - new Vector3(j*spacing,0,0),Quaternion.identity);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		 if(Input.GetKeyDown(KeyCode.A))

          transform.position += new Vector3(5f,0f,0f);


if(Input.GetKeyDown(KeyCode.D))

          transform.position -= new Vector3(5f,0f,0f);
		  
		   if(Input.GetKeyDown(KeyCode.W))

          transform.position -= new Vector3(0f,0f,5f);
		  
		   if(Input.GetKeyDown(KeyCode.S))

          transform.position += new Vector3(0f,0f,5f);
	}
}
