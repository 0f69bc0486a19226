/*
 * Clicking this collider records the board's zero-based index in PowerBoardManager, shows the
 * board and hides the chooser group.
 */
using UnityEngine;

public class PowerBoardChooser : MonoBehaviour
{
    public GameObject ThisBoard;
    public PowerBoardManager powerBoardManager;
    public GameObject theseBoards;

    private void OnMouseDown()
    {
        powerBoardManager.chosenBoard = ThisBoard.GetComponent<BoardScript>().thisBoard - 1;
        ThisBoard.SetActive(true);
        theseBoards.SetActive(false);
    }
}
