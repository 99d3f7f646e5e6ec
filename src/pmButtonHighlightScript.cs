/*
 * Tints a button sprite: light green while hovered, and on hover exit white if selected, grey if
 * not.
 */
using UnityEngine;

public class pmButtonHighlightScript : MonoBehaviour 
{
		
		public UISprite theSprite;
		private readonly Color pmEnabledColour = new Color(1.0f, 1.0f, 1.0f, 1.0f); //White
		private readonly Color pmDisabledColour = new Color(0.71f, 0.71f, 0.71f, 1.0f); //Darker
		private readonly Color pmHoverColour = new Color(0.6f, 1.0f, 0.2f, 1.0f); //Light Green
		
		public bool buttonEnabled = false;
		
		UIButton myButtonScript;

		// Use this for initialization
		void Start ()
		{	
				if(buttonEnabled)
				{
					UICamera.selectedObject = gameObject;
				}
				
				myButtonScript = GetComponent<UIButton>();
		}		

		void OnSelect (bool selected)
		{
				buttonEnabled = selected;
		}
		
		void OnHover (bool isOver)
		{
				if (isOver)
						theSprite.color = pmHoverColour;
				else
				{
						// The colour is set only when the pointer leaves, so a change in selection
						// shows only after the next hover exit.
						if (buttonEnabled)
								theSprite.color = pmEnabledColour;
						else
								theSprite.color = pmDisabledColour;
				}
		}
}
