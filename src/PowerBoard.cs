/*
 * Pressing Escape reopens the board chooser and hides this board; while the chooser is active,
 * PowerBoardManager stops re-showing the board.
 */
using UnityEngine;

public class PowerBoard : MonoBehaviour
{
    public GameObject PBoardChooser;

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            PBoardChooser.SetActive(true);
            gameObject.SetActive(false);
        }   
    }
}
