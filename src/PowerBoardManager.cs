/*
 * Numbers its child boards from 1 at Awake and, on every frame the chooser is inactive, keeps the
 * board at chosenBoard shown.
 */
using UnityEngine;

public class PowerBoardManager : MonoBehaviour
{
    /// <summary>
    /// A zero-based index into board; PowerBoardChooser stores thisBoard minus 1.
    /// </summary>
    public int chosenBoard;
    public bool UsingPower;
    public GameObject[] board;
    public GameObject PowerBordChooser;

    private void Awake()
    {
        board = new GameObject[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
        {
            board[i] = transform.GetChild(i).gameObject;
            board[i].GetComponent<BoardScript>().thisBoard = i + 1;
        }
    }

    private void Update()
    {
        if(!PowerBordChooser.activeInHierarchy)
        {
            board[chosenBoard].SetActive(true);
        }    
    }
    private void AmIActive()
    {
        // Sets this object's active flag to the opposite of its current state in the hierarchy.
        gameObject.SetActive(!gameObject.activeInHierarchy);
    }

    private void setActiveBoard()
    {
        board[chosenBoard].SetActive(true);
        PowerBordChooser.SetActive(false);
    }
}
