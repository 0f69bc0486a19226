using UnityEngine;

/// <summary>
/// Follows GameManagement's phases: goes back to where it started, goes to the board the die picked
/// and opens play there, or, when the die picked 7, shows the skip notice until the turn passes.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public GameObject gameManager;
    public float speed = 30f;
    // Where the camera stands above a board.
    public Vector3 offset;

    public float cameraShakeAmount;
    public float cameraShakeTime;

    private Vector3 startPosition;
    private bool skipping;

    private void Start()
    {
        startPosition = transform.position;
    }

    private void Update()
    {
        GameManagement manager = gameManager.GetComponent<GameManagement>();
        PlayerScript players = gameManager.GetComponent<PlayerScript>();

        if (manager.gotoStartPosition)
        {
            transform.position = Vector3.MoveTowards(transform.position, startPosition, speed * Time.deltaTime);
            skipping = false;
        }
        else if (manager.transitioning && players.board == 7)
        {
            // The notice is shown once; SkipTurn is called every frame until the turn passes.
            if (!skipping)
            {
                manager.skipTurn.SetActive(true);
                manager.skipTurn.GetComponent<SkipTurnScript>().beginCount = true;
                skipping = true;
            }
            manager.SkipTurn();
        }
        else if (manager.transitioning && players.board != 0)
        {
            Vector3 target = players.BoardHolder.GetComponent<GridHolderScript>().boards[players.board - 1].transform.position + offset;
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);

            if (transform.position == target)
            {
                manager.PlayOnBoard();
            }
        }
    }
}
