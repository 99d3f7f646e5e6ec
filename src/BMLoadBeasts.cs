using UnityEngine;

/// <summary>
/// Fills the beast list (the table it sits on) with one beast button per monster of the current
/// player; each button is named after its monster's ID.
/// </summary>
public class BMLoadBeasts : MonoBehaviour 
{
		public GameObject beastButton;
		/// The player whose beasts are listed, null until the list is first loaded.
		GamePlayer listed;
		
		// Use this for initialization
		void Start ()
		{
		
		}
		
		void LoadBeasts ()
		{
				// The old buttons leave the table at once, as Destroy waits for the end of the frame.
				listed = GameFlowManager.Instance.CurrentGamePlayer;
				foreach (Transform old in transform)
				{
						old.gameObject.SetActive(false);
						Destroy(old.gameObject);
				}
				foreach (GamePlayer.MonsterOnBoard monster in GameFlowManager.Instance.CurrentGamePlayer.MonstersCurrentlyOnBoard)
				{
						GameObject beast = Instantiate(beastButton) as GameObject;
						beast.name = monster.Info.monsterID.ToString();
						beast.transform.parent = transform;
						beast.SendMessage("receiveInfo", monster.Info);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				// When the turn passes, the list shows the beasts of the player whose turn it is.
				if (listed != null && GameFlowManager.Instance.CurrentGamePlayer != null && listed != GameFlowManager.Instance.CurrentGamePlayer)
				{
						LoadBeasts();
						GetComponent<UITable>().Reposition();
				}
		}
}
