using UnityEngine;
using System.Collections;

/// <summary>
/// Pauseable coroutine base. Used to create a reusable method to pause routines. 
/// Example _pausableRoutine(=) PauseCheckRoutine() if you want to auto nest the two together in a IEnum
/// Or use it as a variable and pass it with the Pause Check() -- _pausableRoutine = PauseCheck();
/// </summary>
public class PauseableCoroutineBase : MonoBehaviour {

	/// <summary>
	/// Pauses the check routine.
	/// </summary>
	/// <returns>The check routine.</returns>
	public IEnumerator PauseCheckRoutine() {
        // Waits in fixed-update steps while the game is paused, then always waits for the end of
        // one frame, so even an unpaused check costs one frame.
        while (GameFlowManager.Instance.IsPaused())
        {
            yield return new WaitForFixedUpdate();
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Pauses the check.
    /// </summary>
    /// <returns>A routine that is pauseable to be set as a variable.</returns>
    public Coroutine PauseCheck()
    {
        // The routine is started on this component, so it stops if this object is disabled or
        // destroyed.
        return StartCoroutine(PauseCheckRoutine());
    }
}
