// Stand-in for ClockStone Audio Toolkit's AudioController (sound, a device): logs what would be played.
using UnityEngine;

public class AudioController : MonoBehaviour
{
	/// <summary>
	/// Plays the audio item of the given name: here it is only logged.
	/// </summary>

	public static void Play (string audioID)
	{
		Debug.Log("AudioController.Play: " + audioID);
	}

	/// <summary>
	/// Starts the music playlist: here it is only logged.
	/// </summary>

	public static void PlayMusicPlaylist ()
	{
		Debug.Log("AudioController.PlayMusicPlaylist");
	}
}
