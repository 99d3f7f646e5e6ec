/*
 * Slides the parent panel on or off on alternate clicks. Sliding on refills the beast table and
 * then lays it out.
 */
using UnityEngine;

public class BMBeastTabScript : MonoBehaviour 
{
		/// <summary>
		/// It starts false, so the first click slides the panel on.
		/// </summary>
		bool Onscreen = false;
		
		public UITable theBeastList;
		
		// Use this for initialization
		void Start ()
		{
		
		}
		
		
		void OnClick () 
		{
				if (Onscreen)
				{
					transform.parent.animation.Play("BeastPanelSlideOff");
					Onscreen = false;
				}
				else
				{
					transform.parent.animation.Play("BeastPanelSlideOn");
					Onscreen = true;
					// SendMessage runs LoadBeasts at once, so the new buttons exist before ReOrder
					// repositions the table.
					theBeastList.SendMessage("LoadBeasts");
					ReOrder();
				}
		}
		
		void ReOrder ()
		{
				theBeastList.Reposition();
		}
		
		
		// Update is called once per frame
		void Update ()
		{
		
		}
}
