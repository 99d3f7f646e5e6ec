/*
 * On click, sets the shared static sandbox size to 20 by 20, then rebuilds the sandbox and its
 * board variables at that size.
 */
using UnityEngine;

public class BigBoard : MonoBehaviour {

// Use this for initialization
void Start () {

}

void OnClick () {

        Sandbox.columns = 20;
        Sandbox.rows = 20;
        GameObject board = GameObject.Find("/Board");
        Sandbox sandbox = board.GetComponent<Sandbox>();
        sandbox.initialize_sandbox();
        sandbox.initialize_variables_board();
}
}
