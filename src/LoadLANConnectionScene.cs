/*
 * A click sets the default network option, then loads the ConnectionLAN scene.
 */
using UnityEngine;

public class LoadLANConnectionScene : MonoBehaviour
{
		void OnClick ()
		{
				TrollNetwork.changeNetworkOption ((int)TrollNetwork.option.Default);
				Application.LoadLevel ("ConnectionLAN");
		}
}
