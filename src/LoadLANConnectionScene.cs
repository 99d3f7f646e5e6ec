using UnityEngine;

public class LoadLANConnectionScene : MonoBehaviour
{
		void OnClick ()
		{
				// Loads the scene named "ConnectionLAN".
				Application.LoadLevel ("ConnectionLAN");
		}
}
