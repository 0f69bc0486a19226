/*
 * At Awake, shuffles the player numbers 1 to 4 into a random order unless ignorePlayerOrder is
 * set. RandomBoard picks the next board for DieScript with weighted odds, redrawing when it lands
 * on a completed board.
 */
using UnityEngine;

public class RNJESUS : MonoBehaviour
{
    public int[] Players;
    public GameObject[] Boards;
	public bool ignorePlayerOrder;

	private void Awake ()
	{
		if (ignorePlayerOrder == false)
		{
			Player_Order ();
		}
	}
    public void Player_Order()
    {
        // Fills the first four slots with 1 to 4 before shuffling, so Players needs at least four
        // entries.
        for (int i = 0; i < 4; i++)
        {
            Players[i] = i + 1;
        }

        Player_Shuffle();
    }

    private void Player_Shuffle()
    {
        for (int i = 0; i < Players.Length; i++)
        {
            int temp = Players[i];
            // The swap target is i or a later slot (the upper bound is exclusive), so each order is
            // as likely as any other.
            int randomNumber = Random.Range(i, Players.Length);
            Players[i] = Players[randomNumber];
            Players[randomNumber] = temp;
        }
    }

    public void RandomBoard()
    {
		// The integer Range gives 1 to 100; boards 1 to 6 each take 15 of those values and board 7
		// takes 10, so the odds are 15% and 10%.
		int randomBoard = Random.Range (1, 101);

		if (randomBoard >= 1 && randomBoard <= 15)
		{
			randomBoard = 1;
		}
		if (randomBoard >= 16 && randomBoard <= 30)
        {
			randomBoard = 2;
        }

		if (randomBoard >= 31 && randomBoard <= 45)
		{
			randomBoard = 3;
		}

		if (randomBoard >= 46 && randomBoard <= 60)
		{
			randomBoard = 4;
		}

		if (randomBoard >= 61 && randomBoard <= 75)
		{
			randomBoard = 5;
		}

		if (randomBoard >= 76 && randomBoard <= 90)
		{
			randomBoard = 6;
		}

		if (randomBoard >= 91 && randomBoard <= 100)
		{
			randomBoard = 7;
		}

		// Boards 1 to 6 index Boards from zero. A completed board triggers a fresh draw, while
		// board 7 is accepted without any check.
		if (randomBoard < 7)
		{
			if (!Boards[randomBoard-1].GetComponent<BoardScript>().Complete)
			{
                GetComponent<DieScript>().board = randomBoard;
			}
			else
			{
				RandomBoard();
			}
		}
		else if (randomBoard == 7)
        {
			GetComponent<DieScript>().board = randomBoard;
		}
	}
}
