/*
 * A click loads the scene named MainMenu, replacing the current one.
 */
using UnityEngine;

public class BackButtonMainMenu : MonoBehaviour
{
		void OnClick ()
		{
				Application.LoadLevel ("MainMenu");
		}
}
