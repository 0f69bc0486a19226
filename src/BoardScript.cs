using UnityEngine;

/// <summary>
/// One board of squares: takes its tokens from the grid above it, follows the board the die picked,
/// and when its last square is taken gives it to the element that holds the most squares there.
/// </summary>
public class BoardScript : MonoBehaviour
{
    public int thisBoard;
    public int playableBoard;
    public bool Complete;

    public GameObject AirToken;
    public GameObject EarthToken;
    public GameObject FireToken;
    public GameObject WaterToken;

    public GameObject AirAnimation;
    public GameObject EarthAnimation;
    public GameObject FireAnimation;
    public GameObject WaterAnimation;

    public GameObject DustEffect;

    private GridHolderScript grid;

    private void Awake()
    {
        // Power boards sit under PowerBoardManager, with no grid above them.
        grid = GetComponentInParent<GridHolderScript>();
        if (grid != null)
        {
            AirToken = grid.AirToken;
            EarthToken = grid.EarthToken;
            FireToken = grid.FireToken;
            WaterToken = grid.WaterToken;

            AirAnimation = grid.AirAnimation;
            EarthAnimation = grid.EarthAnimation;
            FireAnimation = grid.FireAnimation;
            WaterAnimation = grid.WaterAnimation;

            DustEffect = grid.DustEffect;
        }
    }

    private void Update()
    {
        if (grid != null)
        {
            playableBoard = grid.player.GetComponent<PlayerScript>().board;
        }
    }

    /// <summary>
    /// Runs before the calling square is marked occupied, so that square counts as taken here.
    /// </summary>
    public void SquareCount()
    {
        int taken = 1;
        // Squares held by each element, indexed 1 to 4; free squares count under 0.
        int[] held = new int[5];

        for (int i = 0; i < transform.childCount; i++)
        {
            SquareScript square = transform.GetChild(i).GetComponent<SquareScript>();
            if (square.Is_Occupied)
            {
                taken++;
            }
            held[square.Occupying_Element]++;
        }

        if (taken == transform.childCount)
        {
            Complete = true;
            grid.counter++;

            GameObject[] winTokens = { grid.VentiWinToken, grid.TerraWinToken, grid.VulcanWinToken, grid.NeptuneWinToken };
            PlayerScript players = grid.player.GetComponent<PlayerScript>();

            for (int element = 1; element <= 4; element++)
            {
                // The winner holds more squares than each other element, so a tie at the top wins
                // nobody.
                bool wins = true;
                for (int other = 1; other <= 4; other++)
                {
                    if (other != element && held[other] >= held[element])
                    {
                        wins = false;
                    }
                }

                if (wins)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (players.player[i].ElementNumber == element)
                        {
                            players.player[i].score++;
                        }
                    }
                    Instantiate(winTokens[element - 1], transform.position + new Vector3(0f, 1f, 0f), Quaternion.identity);
                }
            }
        }
    }
}
