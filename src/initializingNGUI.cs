/*
 * Builds the pre-battle roster from a fixed Monsters team. For each visited beast it fetches the
 * stats row. A non-person entry gets a new button made from the prefab, with its title, level and
 * sprite filled in and the row handed to its selectingCharacters component. A person entry instead
 * gives its row to the existing avatar button's selectingAvatar. Clicking either kind of button
 * later copies that row into BattleManager's selectWBstats.
 */
using UnityEngine;




public class initializingNGUI : MonoBehaviour {

	public GameObject prefItemGUI;
	Transform holder;
	public float[][] PreBattleStats;
	int numWB;
	// Use this for initialization

	void Start () {
		Monsters m = new Monsters("weebeast2" , "enemy2");
		Check_ids c = new Check_ids();
		numWB = m.getWeeBeastNumber();

		PreBattleStats = new float[numWB][];
		
	

		Vector3 posbutton = transform.FindChild("First Item -Position Anchor").position;
		
		// Only the first numWB-2 rows are visited, so for numWB of 5 the loop covers indices 0 to
		// 2 and the last two slots of PreBattleStats stay null.
		for(int i = 0; i<numWB-2 ; i++)
		{

				GameObject button;

				PreBattleStats[i] = m.getStats(i);

				if((int)PreBattleStats[i][(int)Stats.PLAYER_TYPE] != (int)PlayerType.PERSON)
				{

							button = (GameObject)Instantiate(prefItemGUI, posbutton, Quaternion.identity);
							button.name = "" + i;
							button.transform.parent = transform;
							button.transform.localScale = new Vector3(0.5f ,0.5f ,1.0f);

							// Each new button sits 0.46 world units to the right of the previous
							// one, and person rows do not advance the position.
							posbutton.x+=0.46f;

							holder = button.transform.FindChild ("Title");
							UILabel label = holder.GetComponent<UILabel>();
							label.text = c.checkNameButton((int)PreBattleStats[i][(int)Stats.PLAYER_TYPE], (int)PreBattleStats[i][(int)Stats.ELEMENT_TYPE]);
							label.enabled = false;

							holder = button.transform.FindChild ("UILabel");
							label = holder.GetComponent<UILabel>();
							label.enabled = false;

							holder = button.transform.FindChild ("Level");
							label = holder.GetComponent<UILabel>();
							label.text = "Level " +  PreBattleStats[i][(int)Stats.LEVEL];
							label.enabled = false;

							holder = button.transform.FindChild ("UISprite");
							UISprite uisprite = holder.GetComponent<UISprite>();
							uisprite.spriteName = c.checkNameButton((int)PreBattleStats[i][(int)Stats.PLAYER_TYPE], (int)PreBattleStats[i][(int)Stats.ELEMENT_TYPE]);

							selectingCharacters character = button.GetComponent<selectingCharacters>();
							character.stats = PreBattleStats[i];

				}
				else
				{

							button = GameObject.Find("/UI Root/Camera/Anchor/Panel/Button - Avatar");
							selectingAvatar character = button.GetComponent<selectingAvatar>();
							character.stats = PreBattleStats[i];

				}



				

		}

	}
}
