using UnityEngine;

/// <summary>
/// The component that StartLANServerButton.multiplayer refers to in the inspector; nothing calls a
/// member of it.
/// </summary>
public class MultiplayerFunctions : MonoBehaviour {
}
