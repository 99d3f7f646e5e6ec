using UnityEngine;

// attach this script to the Attack Buttons - has a Sprite and is a child of the Attack Panel.

public class BMAttackButtonScript : MonoBehaviour {


   
   /// <summary>
   /// The parent panel must have a handler named AttackButtonClicked that takes a string.
   /// </summary>
   private GameObject attackPanel;

	public string typeOfAttack; 
    // Use this for initialization
    void Start () {
       
        // The panel is taken from the parent, so the button must stay a direct child.
        attackPanel = transform.parent.gameObject;
       
    }

    void OnClick() {
        attackPanel.SendMessage("AttackButtonClicked",typeOfAttack);
    }
	
	// Update is called once per frame
	void Update () {
	}
	
}
