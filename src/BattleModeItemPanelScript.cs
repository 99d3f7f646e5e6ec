using UnityEngine;

//Battle Mode Item Panel Script
public class BattleModeItemPanelScript : MonoBehaviour 
{
		//Reference to Item Panel Items
		public GameObject item1;
		public GameObject item2;
		public GameObject item3;
		public GameObject item4;
		
		//Reference to labels under items
		UILabel item1Label;
		UILabel item2Label;
		UILabel item3Label;
		UILabel item4Label;
		
		/// <summary>
		/// Tracks the slide state so each ItemClicked alternates between slide on and slide off.
		/// </summary>
		bool onscreen = false;

		// Use this for initialization
		void Start ()
		{
				// Each item object must have a UILabel on itself or a child, or the text writes
				// below fail.
				item1Label = item1.GetComponentInChildren<UILabel>();
				item2Label = item2.GetComponentInChildren<UILabel>();
				item3Label = item3.GetComponentInChildren<UILabel>();
				item4Label = item4.GetComponentInChildren<UILabel>();
				
				item1Label.text = "Heal";
				item2Label.text = "Fire";
				item3Label.text = "Hat";
				item4Label.text = "Empty";
		}
		
		/// <summary>
		/// Always hides and resets the state, even when the panel is already off.
		/// </summary>
		void ConfirmClicked ()
		{
				//Hide this panel
				animation.Play("ItemsPanelSlideOff");
				onscreen = false;
		}
		
		void ItemClicked ()
		{
				if(onscreen == false)
				{
						//Update labels on panel
						item1Label.text = "Heal";
						item2Label.text = "Fire";
						item3Label.text = "Hat";
						item4Label.text = "Empty";
						
						//(Un)hide the panel
						animation.Play("ItemsPanelSlideOn");
						onscreen = true;
				}
				else
				{
						//(Un)hide the panel
						animation.Play("ItemsPanelSlideOff");
						onscreen = false;
				}
		}
}
