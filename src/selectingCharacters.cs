/*
 * Backs a pre-battle beast button whose stats row comes from initializingNGUI. When no reconnect
 * is in progress, a click records the row as BattleManager's selection. It also writes a
 * multi-line summary into the shared stats label that Start looked up.
 */
using UnityEngine;

public class selectingCharacters : MonoBehaviour {

	public float[] stats = new float[9];
	public UILabel label;

	Transform holder;
	
	GameObject labelObject;

	Check_ids ch;
	// Use this for initialization
	void Start () {
		
		labelObject = GameObject.Find("/Z - 2D UI/Anchor - Top Right/Button/Label_Stats");
		label = labelObject.GetComponent<UILabel>();
		
		ch = new Check_ids();

	}

	void OnClick() 
	{   
				GameObject board = GameObject.Find("/Board");
				BattleManager bm = board.GetComponent<BattleManager>(); 

				if(bm.reconnect == false)
				{
						// The array reference itself is stored, so BattleManager and this button
						// share one row.
						bm.selectWBstats = stats;
					
						// Non-person rows get an element-and-type heading, while person rows take
						// their heading from checkNameButton, and both print the same stat lines
						// from indices 0 to 4 plus health.
						if((int)stats[(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON)
						{

								label.text = "" + ch.checkElementId((int)stats[(int)Stats.ELEMENT_TYPE]) + " " + ch.checkTypeId((int)stats[(int)Stats.PLAYER_TYPE]) + " - Level " +  stats[(int)Stats.LEVEL] + 
										"\n" +
										"       Attack : " + stats[0] + "\n" +
										"       Defense: " + stats[1] + " \n" +
										"       Elemental Attack: " + stats[2] +"\n" +
										"       Elemental Defense: " + stats[3] + "\n" +
										"       Speed: " + stats[4] + "\n"+
										"       Health: " + stats[(int)Stats.HEALTH];
						}
				 		else
						{
								label.text = "" + ch.checkNameButton((int)stats[(int)Stats.PLAYER_TYPE], (int)stats[(int)Stats.ELEMENT_TYPE]) + " - Level " +  stats[(int)Stats.LEVEL] + 
										"\n" +
										"       Attack : " + stats[0] + "\n" +
										"       Defense: " + stats[1] + " \n" +
										"       Elemental Attack: " + stats[2] + "\n" +
										"       Elemental Defense: " + stats[3] + "\n" +
										"       Speed: " + stats[4] + "\n"+
										"       Health: " + stats[(int)Stats.HEALTH];
						}
				
				}
	}
	
}
