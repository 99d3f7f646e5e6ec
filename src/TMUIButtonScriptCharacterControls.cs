using UnityEngine;

/// <summary>
/// Like TMUIButtonScript, but it only acts when a selected creature exists and is standing still.
/// </summary>
public class TMUIButtonScriptCharacterControls : MonoBehaviour
{
		//This script is attached to the onscreen UI buttons
		
		public delegate void OnUIPanelChange (string PanelToChangeTo);
		public event OnUIPanelChange OnPanelChange;
		public string functionToCall;
		
		
		void TriggerPanelChangeEvent ()
		{
				if (OnPanelChange != null)
						OnPanelChange (functionToCall);
		}
		
		void OnClick ()
		{				
				// Without a selected creature the click is ignored, sound included.
				GameObject theMonster = GameFlowManager.Instance.CurrentGamePlayer.GetSelectedMonster();
				if(theMonster != null)
				{
						// Assumes the selected creature carries a
						// BoardCharacterMovementController; without one, movementController is null.
						BoardCharacterMovementController movementController = theMonster.GetComponent<BoardCharacterMovementController>();
						//If the monster is currently moving then don't allow them to do any other actions.
						if( movementController.IsMoving == false )
						{
								AudioController.Play("Touch");
								GameBattleGUI.Instance.Invoke(functionToCall, 0);
						}
				}	
		}
}
