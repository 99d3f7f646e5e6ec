/*
 * On click, plays the Touch sound, then invokes the BetaLoginScreen method named by
 * functionToCall.
 */
using UnityEngine;

public class BetaLoginScreenButtonScript : MonoBehaviour {

    public string functionToCall;

    void OnClick()
    {
        AudioController.Play("Touch");
        
        BetaLoginScreen.Instance.Invoke(functionToCall, 0);
    }
}
