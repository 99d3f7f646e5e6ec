/*
 * On click, finds the board and sets the sandbox's current element to 17.
 */
using UnityEngine;

public class BlizzardButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    void OnClick()
    {
        GameObject board = GameObject.Find("/Board");
        Sandbox sandbox = board.GetComponent<Sandbox>();
        sandbox.current_element = 17;
    }
}
