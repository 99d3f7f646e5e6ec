using UnityEngine;

/// <summary>
/// One-shot button: hides itself, then reports its item ID to the battle screen.
/// </summary>
public class ItemUseButtonScript : MonoBehaviour 
{
		public int myID;
	
		// Use this for initialization
		void Start ()
		{
		
		}
		
		// Update is called once per frame
		void Update ()
		{
	
		}
		
		public void receiveID (int theID)
		{
				myID = theID;
		}
		
		void OnClick ()
		{
				
				// Deactivated first so a second click cannot arrive before the battle screen
				// reacts.
				gameObject.SetActive(false);
				GameBattleGUI.Instance.ItemUseButtonClicked(myID);
		}
}
