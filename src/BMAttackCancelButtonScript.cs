using UnityEngine;

// attatch this script to AttackCancelbuttons - make sure it is in the AttackPanel.
public class BMAttackCancelButtonScript: MonoBehaviour
{

    /// <summary>
    /// The parent must handle Cancel; SendMessage gives an error if no receiver exists.
    /// </summary>
    private GameObject attackPanel; 
	// Use this for initialization
	void Start () {


       

		attackPanel = transform.parent.gameObject;
      

	}

    void OnClick() {
        attackPanel.SendMessage("Cancel");
    }


    
	
}
