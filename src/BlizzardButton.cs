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
        Sandbox cs = board.GetComponent<Sandbox>();
        // Only changes the selection; placing the element happens elsewhere.
        cs.current_element = 17;
    }
}
