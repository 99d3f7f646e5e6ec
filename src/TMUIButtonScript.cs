/*
 * A click plays the touch sound, then makes GameBattleGUI run, with zero delay, the method whose
 * name is stored in functionToCall.
 */
using UnityEngine;

public class TMUIButtonScript : MonoBehaviour 
{
		//This script is attached to the onscreen UI buttons
		public delegate void OnUIPanelChange (string PanelToChangeTo);
		public event OnUIPanelChange OnPanelChange;
		public string functionToCall;
		
		void TriggerPanelChangeEvent()
		{
				if(OnPanelChange != null)
				{
						OnPanelChange(functionToCall);
				}
		}
		
		void OnClick()
		{
				AudioController.Play("Touch");
				GameBattleGUI.Instance.Invoke(functionToCall, 0);
		}
}
