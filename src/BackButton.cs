/*
 * Clears the board and steps back one screen on click. It first destroys every cell object under
 * the board. If the small board can't be found, it resets the selection wheel and hides the
 * element buttons. If the small board is found and active, it loads the main menu scene instead.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

// Use this for initialization
void Start () {

}

void OnClick () {
        delete_boxes();
        GameObject board = GameObject.Find("/Board");
        // Sandbox keeps the wheel, which Find misses while the load or save slots hide it.
        GameObject mySelectionWheel = board.GetComponent<Sandbox>().selectionWheel;
        GameObject small_board = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/SmallBoard");

        // GameObject.Find returns only active objects, so this branch runs when the small board is
        // hidden or absent.
        if (!GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/SmallBoard"))
        {
            Debug.Log("Smallboard not active");
            mySelectionWheel.GetComponent<SelectionWheel>().intialiseWheel();
            Sandbox sandbox = board.GetComponent<Sandbox>();
            sandbox.hide_elements_buttons();
        }
        else
        {

            if (small_board.activeSelf == true)
            {
                Application.LoadLevel("MainMenu");
            }

        }
    }

    void delete_boxes()
    {
        // Cells are named "column-row", for example "3-7" for column 3, row 7, so these loops
        // cover every cell of the current Sandbox size.
        for (int i = 0; i < Sandbox.columns; i++)
        {
            for (int j = 0; j < Sandbox.rows; j++)
            {
                Destroy(GameObject.Find("/Board/" + i + "-" + j));
            }
        }
    
}
}
