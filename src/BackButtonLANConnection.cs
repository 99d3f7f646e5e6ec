/*
 * A click loads the scene named Connection, replacing the current one.
 */
using UnityEngine;

public class BackButtonLANConnection : MonoBehaviour
{
		void OnClick ()
		{
				Application.LoadLevel ("Connection");
		}
}
