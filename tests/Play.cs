using UnityEngine;
using Xunit;

// The stand-in's scene is one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays through the example, as a player types its commands.</summary>
public abstract class Play
{
    readonly Game game = new Game(5);

    protected string Run(params string[] commands)
    {
        string screen = "";
        foreach (string command in commands)
        {
            screen = game.Run(command);
        }
        return screen;
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected string ToMain() => Run("click Play", "click Air2", "click Earth1", "click Fire3", "click Water1", "click Ready");

    /// <summary>Rolls until the die picks a board, and waits for play to open there.</summary>
    protected int RollBoard()
    {
        Run("click Roll", "wait 3");
        while (Find<PlayerScript>().board == 7)
        {
            Run("wait 4", "click Roll", "wait 3");
        }
        Run("wait 4");
        return Find<PlayerScript>().board;
    }

    protected static SquareScript Square(int board, int n) =>
        Find<GridHolderScript>().boards[board - 1].transform.GetChild(n - 1).GetComponent<SquareScript>();

    /// <summary>Makes the board playable and has each element in turn take the next square.</summary>
    protected void Fill(int board, params int[] elements)
    {
        Find<PlayerScript>().board = board;
        Run("wait 0.02");
        for (int i = 0; i < elements.Length; i++)
        {
            Find<PlayerScript>().Element = elements[i];
            Square(board, i + 1).SetElement();
        }
        Run("wait 0.02");
    }

    /// <summary>Five squares to the element, four to the others.</summary>
    protected static int[] WonBy(int element) => new[] { element, element, element, element, element, element % 4 + 1, element % 4 + 1, (element + 1) % 4 + 1, (element + 2) % 4 + 1 };

    protected static int Score(int element) => Find<PlayerScript>().player[element - 1].score;
}
