/*
 * Keeps the four players' state and drives turns and the end of the game. Awake fixes names,
 * colors and element numbers 1 to 4. Start reads each player's turn order from RNJESUS, sets
 * Element for order 1 and tells each UI slot which array index it shows. Update works out the
 * leader every frame, mirrors GridHolderScript's GameOver into GameManagement and, once
 * GameoverTimer runs out, shows the matching winner sprite. IncrementTurn moves currentPlayer to
 * the next order number and refreshes Element and board.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable so the player array, with its sprites and coins, can be set in the inspector.
/// </summary>
[System.Serializable]
public struct Player
{
    public int orderNumber; //Used for what order to play
    public int ElementNumber; //Just for this
    public int score;
    public Color color;
    public Sprite avatar;
    public GameObject coin;
    public string name;
}

public class PlayerScript : MonoBehaviour
{
    public int ScoreP1, ScoreP2, ScoreP3, ScoreP4;
    public int Element;
    public int currentPlayer; //Current player based on placement
    public int board;
    /// <summary>
    /// Indexed 0 to 3 throughout, so it needs at least four entries.
    /// </summary>
    public Player[] player;
    public GameObject BoardHolder;
    public GameObject WinnerImage;
    public GameObject GameManager;
    public GameObject die;
    public GameObject Player1, Player2, Player3, Player4;
    /// <summary>
    /// Seconds between game over and the winner image.
    /// </summary>
    public float GameoverTimer = 7;

    /// <summary>
    /// Element number 1 to 4 of the leader, or 5 for a draw; it keeps last frame's value when
    /// neither case applies.
    /// </summary>
    private int victor;

    // Start is called before the first frame update
    private void Awake()
    {
        for (int i = 0; i < 4; i++)
        {
            player[i].ElementNumber = i + 1;
            if(i == 0)
            {
                player[i].name = "Venti";
                player[i].color = Color.yellow;
            }

            if (i == 1)
            {
                player[i].name = "Terra";
                player[i].color = Color.green;
            }

            if (i == 2)
            {
                player[i].name = "Vulcan";
                player[i].color = Color.red;
            }

            if (i == 3)
            {
                player[i].name = "Neptune";
                player[i].color = Color.blue;
            }
        }
    }

    private void Start()
    {
        //Set First Turn
        currentPlayer = 1;

        //Assign each player an order number
        for (int i = 0; i < 4; i++)
        {
            // Order numbers are expected to be 1 to 4 with no repeats; a missing number leaves
            // that avatar slot unassigned.
            player[i].orderNumber = GameManager.GetComponent<RNJESUS>().Players[i];
        }

        //Tell which element is first... Can be used for other effects also
        for (int i = 0; i < 4; i++)
        {
            if (player[i].orderNumber == currentPlayer)
            {
                Element = player[i].ElementNumber;
            }
        }

        //Set avatar and score in UI
        for(int i = 0; i < 4; i++)
        {
            //Player 1 Avatar
            if (player[i].orderNumber == 1)
            {
                Player1.GetComponent<Image>().sprite = player[i].avatar;
                // Stores the array index, not the order number, so UIScript can read
                // player[P1].score.
                Player1.GetComponentInChildren<UIScript>().P1 = i;
            }

            //Player 2 Avatar
            if (player[i].orderNumber == 2)
            {
                Player2.GetComponent<Image>().sprite = player[i].avatar;
                Player2.GetComponentInChildren<UIScript>().P2 = i;
            }

            //Player 3 Avatar
            if (player[i].orderNumber == 3)
            {
                Player3.GetComponent<Image>().sprite = player[i].avatar;
                Player3.GetComponentInChildren<UIScript>().P3 = i;
            }

            //Player 4 Avatar
            if (player[i].orderNumber == 4)
            {
                Player4.GetComponent<Image>().sprite = player[i].avatar;
                Player4.GetComponentInChildren<UIScript>().P4 = i;
            }
        }

        //Make sure Grid Holder is active before script changes occur
        BoardHolder.GetComponent<GridHolderScript>().enabled = true;
    }

    // Update is called once per frame
    private void Update()
    {
        //Pick Winner!
        if(player[0].score > player[1].score && 
           player[0].score > player[2].score && 
           player[0].score > player[3].score)
        {
            // Comparisons are strict, so a tie for the highest score matches none of the four
            // branches; scores 3, 5, 5, 1 fall through to the draw check.
            victor = player[0].ElementNumber;
        }
        else if(player[1].score > player[0].score &&
                player[1].score > player[2].score &&
                player[1].score > player[3].score)
        {
            victor = player[1].ElementNumber;
        }
        else if(player[2].score > player[0].score &&
                player[2].score > player[1].score &&
                player[2].score > player[3].score)
        {
            victor = player[2].ElementNumber;
        }
        else if(player[3].score > player[0].score &&
                player[3].score > player[1].score &&
                player[3].score > player[2].score)
        {
            victor = player[3].ElementNumber;
        }
        else if(GameManager.GetComponent<GameManagement>().GameOver)
        {
            // GameOver here is still last frame's value, since it is refreshed only below, so a
            // draw is recorded one frame after the grid ends.
            victor = 5;
        }

        // Copied every frame, so GridHolderScript decides when the game is over.
        GameManager.GetComponent<GameManagement>().GameOver = BoardHolder.GetComponent<GridHolderScript>().GameOver;

        if(GameManager.GetComponent<GameManagement>().GameOver)
        {
            GameoverTimer -= Time.deltaTime;

            // With the default of 7, the image appears about seven seconds after game over and is
            // reassigned every frame after that, because the timer is never reset.
            if(GameoverTimer <= 0)
            {
                WinnerImage.SetActive(true);

                if(victor == 1) //If Venti won
                {
                    WinnerImage.GetComponent<Image>().sprite = WinnerImage.GetComponent<VictorImages>().Venti;
                }
                else if(victor == 2) //If Terra won
                {
                    WinnerImage.GetComponent<Image>().sprite = WinnerImage.GetComponent<VictorImages>().Terra;
                }
                else if(victor == 3) //If Vulcan won
                {
                    WinnerImage.GetComponent<Image>().sprite = WinnerImage.GetComponent<VictorImages>().Vulcan;
                }
                else if(victor == 4) //If Neptune won
                {
                    WinnerImage.GetComponent<Image>().sprite = WinnerImage.GetComponent<VictorImages>().Neptune;
                }
                else if(victor == 5)
                {
                    WinnerImage.GetComponent<Image>().sprite = WinnerImage.GetComponent<VictorImages>().Draw;
                }
            }
        }
    }
    //Meant to go after elements change
    public void IncrementTurn()
    {
        // Finds the player whose order is one past the current one; when currentPlayer is 4, no
        // player has order 5, so the else branch wraps to 1.
        if (player[0].orderNumber == (currentPlayer + 1))
        {
            currentPlayer = player[0].orderNumber;
        }
        else if (player[1].orderNumber == (currentPlayer + 1))
        {
            currentPlayer = player[1].orderNumber;
        }
        else if (player[2].orderNumber == (currentPlayer + 1))
        {
            currentPlayer = player[2].orderNumber;
        }
        else if (player[3].orderNumber == (currentPlayer + 1))
        {
            currentPlayer = player[3].orderNumber;
        }
        else
        {
            currentPlayer = 1;
        }

        //Look through the order struct for the player whose order it is
        for (int i = 0; i < 4; i++)
        {
            // Element follows the new currentPlayer so UIScript shows the right turn text.
            if (player[i].orderNumber == currentPlayer)
            {
                Element = player[i].ElementNumber;
            }
        }

        //Get board number
        board = die.GetComponent<DieValue>().value;
    }
}
