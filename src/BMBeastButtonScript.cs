/*
 * On click, passes this button's own GameObject to the TopPanel object's BeastSelected handler.
 */
using UnityEngine;

public class BMBeastButtonScript : MonoBehaviour {
	

   private GameObject TopPanel;

    // Use this for initialization
    void Start () {

        TopPanel = GameObject.Find("TopPanel");
	}
	
	void OnClick() {
         
		 TopPanel.SendMessage("BeastSelected", gameObject);
		
	}
		
    
	
	
}
