/*
 * Checks the edge rules under the jobs with the same Play helpers, by forcing fields, calling
 * methods directly and reading the resulting state or screen. The cases cover the board picker,
 * ties, invalid squares and power numbers, turn wrap-around, a drawn game, repeated skips and a
 * wildfire that finds nothing to burn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void RandomBoardNeverPicksACompleteBoard()
    {
        ToMain();
        GameObject die = Find<GameManagement>().die;
        // With boards 1 to 5 complete, every one of the 100 draws must be board 6 or the skip
        // value 7.
        for (int board = 0; board < 5; board++)
        {
            Find<GridHolderScript>().boards[board].GetComponent<BoardScript>().Complete = true;
        }
        for (int roll = 0; roll < 100; roll++)
        {
            die.GetComponent<RNJESUS>().RandomBoard();
            Assert.Contains(die.GetComponent<DieScript>().board, new[] { 6, 7 });
        }
    }

    [Fact]
    public void TieAtTheTopWinsNobody()
    {
        ToMain();
        // The counts are 3, 3, 2 and 1, so elements 1 and 2 tie at the top. The board completes
        // with no score and no win token.
        Fill(4, 1, 1, 1, 2, 2, 2, 3, 3, 4);
        Assert.True(Find<GridHolderScript>().boards[3].GetComponent<BoardScript>().Complete);
        Assert.Equal(0, Enumerable.Range(1, 4).Sum(Score));
        Assert.DoesNotContain("WinToken", Run("wait 0.02"));
    }

    [Fact]
    public void SquareOfAnotherBoardOrAlreadyTakenChangesNothing()
    {
        ToMain();
        Fill(1, 2);
        Find<PlayerScript>().Element = 4;
        Square(1, 1).SetElement();
        // Square 1 is already Earth's, and board 2 is not the board in play, so neither call
        // places a token.
        Square(2, 1).SetElement();
        Assert.Equal(2, Square(1, 1).Occupying_Element);
        Assert.False(Square(2, 1).Is_Occupied);
        // Splitting on "Coin" yields one more piece than there are occurrences, so exactly one
        // token is shown.
        Assert.Equal(1, Run("wait 0.02").Split("Coin").Length - 1);
    }

    [Fact]
    public void PowerNumberOutsideOneToThreeLocksNothing()
    {
        Run("click Play");
        // With PowerNumber 4 the Air click sets no lock, so Ready never appears even after all
        // four picks.
        GameObject.Find("Air1").GetComponent<AirSelect>().PowerNumber = 4;
        string screen = Run("click Air1", "click Earth1", "click Fire1", "click Water1");
        Assert.False(Find<ReadyButtonActivation>().AirLock);
        Assert.DoesNotContain("Ready", screen);
    }

    [Fact]
    public void TurnGoesFromTheFourthPlayerBackToTheFirst()
    {
        ToMain();
        PlayerScript players = Find<PlayerScript>();
        players.currentPlayer = 4;
        players.IncrementTurn();
        Assert.Equal(1, players.currentPlayer);
        // After wrapping from 4 to 1, Element follows the player whose orderNumber is 1.
        Assert.Equal(players.player.Single(p => p.orderNumber == 1).ElementNumber, players.Element);
    }

    [Fact]
    public void NoHighestScoreAtGameOverShowsDraw()
    {
        ToMain();
        // Elements 1 and 2 each win two boards, so the top score is shared and a Draw is shown.
        int[] winners = { 1, 2, 3, 4, 1, 2 };
        for (int board = 1; board <= 6; board++)
        {
            Fill(board, WonBy(winners[board - 1]));
        }
        Assert.Contains("Winner [Draw]", Run("wait 7.5"));
    }

    [Fact]
    public void SecondSkipAlsoWaitsForItsCount()
    {
        ToMain();
        GameManagement management = Find<GameManagement>();
        for (int skip = 1; skip <= 2; skip++)
        {
            management.SkipTurn();
            // A second call at 2.9 seconds leaves the turn where it was, and by 3.1 seconds the
            // turn has passed. The loop repeats this to show that the next skip waits just as
            // long.
            Run("wait 2.9");
            management.SkipTurn();
            Assert.Equal(skip, Find<PlayerScript>().currentPlayer);
            Run("wait 0.2");
            management.SkipTurn();
            Assert.Equal(skip + 1, Find<PlayerScript>().currentPlayer);
            Run("wait 4");
        }
    }

    [Fact]
    public void WildfireLeavesAFireTokenAlone()
    {
        ToMain();
        // Element 3's FireCoin survives with no explosion, and the wildfire object stays in the
        // scene.
        Fill(1, 3);
        string screen = Run("burn");
        Assert.Contains("FireCoin", screen);
        Assert.DoesNotContain("Explosion", screen);
        Assert.NotNull(Find<WildfireScript>());
    }
}
