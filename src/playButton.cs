using UnityEngine;

public class playButton : MonoBehaviour
{
    /// <summary>
    /// Called by name on click; the lobby scene must be in the build.
    /// </summary>
    void OnClick()
    {
        Application.LoadLevel("LobbyTroll2");
    }
   
  
}
