using UnityEngine;

public class LoadLANConnectionScene : MonoBehaviour
{
		void OnClick ()
		{
				// Loads the scene named "ConnectionLAN".
				TrollNetwork.changeNetworkOption (0);
				Application.LoadLevel ("ConnectionLAN");
		}
}
