using UnityEngine;

/// <summary>
/// Both arrays are read by index 0 to 8, paired by index, so each needs at least nine entries
/// before keypad 0 to 8 is pressed.
/// </summary>
public class AnimationsTester : MonoBehaviour {

	/*
	 * You can set these up at the editor.
	 * They must correspond to all animations the player has.
	 */
	public string[] animations;

    /* 
     * Wrap mode means what happens when the animation
     * has played all its frames. It can either stop, repeat
     * and stop or repeat forever.
     */
    public WrapMode[] mode;

	/*
	 * These are the keys that mapped to the animations
	 */
	void Update () {

        /*
         * The simple, plain animation is the queued animation
         */
        if (Input.GetKeyDown(KeyCode.Keypad0))
        {
            // PlayNow starts this clip at once, while the keys below wait for playing clips to
            // finish before fading in. The "" + turns a null entry into an empty name.
            animation.CrossFadeQueued("" + animations[0],0.3f,QueueMode.PlayNow);


            //Our wrap mode is found in the array
            animation.wrapMode = mode[0];
        }

        /*
         * This last one has to used 0 for the QueueMode so it fades
         * in with the others.
         */
		if (Input.GetKeyDown(KeyCode.Keypad1))
        {
			// Every key uses a 0.3 second fade, so a clip cut short still blends rather than
			// snapping.
			animation.CrossFadeQueued(""  + animations[1],0.3f,QueueMode.CompleteOthers);
			animation.wrapMode = mode[1];
		}

        /*
         * This last one has to used 0 for the QueueMode so it fades
         * in with the others.
         */
        if (Input.GetKeyDown(KeyCode.Keypad2))
        {
            animation.CrossFadeQueued("" + animations[2], 0.3f, QueueMode.CompleteOthers);
            animation.wrapMode = mode[2];
		}

        /*
         * This last one has to used 0 for the QueueMode so it fades
         * in with the others.
         */
        if (Input.GetKeyDown(KeyCode.Keypad3))
        {
            animation.CrossFadeQueued("" + animations[3], 0.3f, QueueMode.CompleteOthers);
            animation.wrapMode = mode[3];
		}

        /*
         * This last one has to used 0 for the QueueMode so it fades
         * in with the others.
         */
        if (Input.GetKeyDown(KeyCode.Keypad4))
        {

            animation.CrossFadeQueued("" + animations[4], 0.3f, QueueMode.CompleteOthers);
            animation.wrapMode = mode[4];
		}

        /*
         * This last one has to used 0 for the QueueMode so it fades
         * in with the others.
         */
        if (Input.GetKeyDown(KeyCode.Keypad5))
        {
            animation.CrossFadeQueued("" + animations[5], 0.3f, QueueMode.CompleteOthers);
            animation.wrapMode = mode[5];
		}

        /*
         * This last one has to used 0 for the QueueMode so it fades
         * in with the others.
         */
        if (Input.GetKeyDown(KeyCode.Keypad6))
        {
            animation.CrossFadeQueued("" + animations[6], 0.3f, QueueMode.CompleteOthers);
            animation.wrapMode = mode[6];
		}

        /*
         * This last one has to used 0 for the QueueMode so it fades
         * in with the others.
         */
        if (Input.GetKeyDown(KeyCode.Keypad7))
        {
            animation.CrossFadeQueued("" + animations[7], 0.3f, QueueMode.CompleteOthers);
            animation.wrapMode = mode[7];
		}

        /*
         * This last one has to used 0 for the QueueMode so it fades
         * in with the others.
         */
        if (Input.GetKeyDown(KeyCode.Keypad8))
        {
            animation.CrossFadeQueued("" + animations[8], 0.3f, QueueMode.CompleteOthers);
            animation.wrapMode = mode[8];
		}

		if (Input.GetKeyDown(KeyCode.Keypad9))
        {
			// Needs a clip named exactly "Idle" on this Animation; it plays at once with no fade
			// and loops.
			animation.Play("Idle");
			animation.wrapMode = WrapMode.Loop;
		}
	}
}
