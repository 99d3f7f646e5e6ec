/*
 * Picks the Photon network option, then loads the LobbyTroll2 scene.
 */
using UnityEngine;

public class playButton : MonoBehaviour
{
    void OnClick()
    {
        TrollNetwork.changeNetworkOption((int)TrollNetwork.option.Photon);
        Application.LoadLevel("LobbyTroll2");
    }
   
  
}
