/*
 * Plays each job through the Play helpers by typing commands such as clicks, key presses and
 * waits, then checks the screen text that the last command returns or the state of scene objects
 * found by type. Most tests first call ToMain, which picks one power per element and reaches the
 * main scene. They then open a board with RollBoard or fill one with Fill before checking tokens,
 * scores, turns and timed effects. Timed steps are pinned by a pair of waits, one just before the
 * expected moment and one just after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/design.md, in its order.</summary>
public class JobTests : Play
{
    [Fact]
    public void MainMenuTogglesPanelsPlaysAndQuits()
    {
        // Each Run returns the screen after its last command, so the same click first shows the
        // panel and then hides it again.
        Assert.Contains("InstructionsPanel", Run("click Instructions"));
        Assert.DoesNotContain("InstructionsPanel", Run("click Instructions"));
        Assert.Contains("CreditsPanel", Run("click Credits"));
        Assert.DoesNotContain("CreditsPanel", Run("click Credits"));
        // Exit only sets the Quit flag, so the test can go on and still click Play.
        Run("click Exit");
        Assert.True(Game.Quit);
        Assert.Contains("scene: PowerSelect", Run("click Play"));
    }

    [Fact]
    public void ReadyShowsOnceEveryElementHasAPowerAndKeepsThem()
    {
        Run("click Play", "click Air2", "click Earth1", "click Fire3");
        // Water has no power yet, so Ready is still absent.
        Assert.Contains("no button Ready", Run("click Ready"));
        Assert.Contains("buttons: Ready", Run("click Water1"));
        string main = Run("click Ready");
        Assert.Contains("scene: main", main);
        // Powers are listed in element order Air, Earth, Fire, Water, each with the number that
        // was clicked.
        Assert.Contains("powers: AirPower2 EarthPower1 FirePower3 WaterPower1", main);
    }

    [Fact]
    public void ChooserShowsOnlyItsBoardAndEscapeBringsTheChoosersBack()
    {
        Run("click Play");
        string chosen = Run("chooser 3");
        // The trailing bracket matches a shown object's entry, not some other mention of the name.
        Assert.Contains("PowerBoard3 [", chosen);
        Assert.DoesNotContain("PowerBoard1 [", chosen);
        Assert.DoesNotContain("Chooser1 [", chosen);
        string back = Run("key Escape");
        Assert.Contains("Chooser1 [", back);
        Assert.DoesNotContain("PowerBoard3 [", back);
    }

    [Fact]
    public void InfoButtonShowsAndHidesItsPanel()
    {
        Run("click Play");
        Assert.Contains("InfoPanel [", Run("click Info"));
        Assert.DoesNotContain("InfoPanel [", Run("click Info"));
    }

    [Fact]
    public void GameStartsInARandomOrderWithTheFirstPlayersTurnAndStar()
    {
        string screen = ToMain();
        RNJESUS order = Find<GameManagement>().GetComponent<RNJESUS>();
        // Players must hold 1 to 4 exactly once each.
        Assert.Equal(new[] { 1, 2, 3, 4 }, order.Players.OrderBy(n => n));
        PlayerScript players = Find<PlayerScript>();
        for (int slot = 1; slot <= 4; slot++)
        {
            // Each slot shows the avatar of the player whose orderNumber equals that slot.
            Assert.Contains($"Player{slot} [{players.player.Single(p => p.orderNumber == slot).avatar.name}]", screen);
        }
        Player first = players.player.Single(p => p.orderNumber == 1);
        Assert.Contains($"TurnText \"{first.name}'s Turn\"", screen);
        Assert.Contains($"Star1 [Star1 {first.color}]", screen);
        Assert.DoesNotContain("Star2 [", screen);
        // Records every position at which order number 1 lands across 100 reshuffles. If each
        // position is equally likely, missing any of the four has odds near 4 × 0.75^100, which is
        // far below one in a billion.
        bool[] wentFirst = new bool[4];
        for (int shuffle = 0; shuffle < 100; shuffle++)
        {
            order.Player_Order();
            wentFirst[System.Array.IndexOf(order.Players, 1)] = true;
        }
        Assert.All(wentFirst, Assert.True);
    }

    [Fact]
    public void RollShowsThePickedFaceThenStartsTheTransition()
    {
        ToMain();
        string rolled = Run("click Roll", "wait 2");
        int board = Find<PlayerScript>().board;
        // A board value of 7 shows the Skip face, and values 1 to 6 show the matching face.
        Assert.Contains(board == 7 ? "DieImage [Skip]" : $"DieImage [Face{board}]", rolled);
        // Before the 3-second mark no transition has begun, and by then one has, so it starts
        // between 2 and 3 seconds after the click.
        Assert.False(Find<GameManagement>().transitioning);
        Run("wait 1");
        Assert.True(Find<GameManagement>().transitioning);
    }

    [Fact]
    public void CameraGoesToThePickedBoardAndPlayOpensThere()
    {
        ToMain();
        int board = RollBoard();
        Assert.True(Find<GameManagement>().playingBoard);
        // Unity's Vector3 == allows a tiny tolerance, which exact Assert.Equal would not.
        Assert.True(Camera.main.transform.position == Find<GridHolderScript>().boards[board - 1].transform.position + Find<CameraScript>().offset);
    }

    [Fact]
    public void ClickPlacesTheElementsTokenThenTheTurnPasses()
    {
        ToMain();
        Vector3 start = Camera.main.transform.position;
        int board = RollBoard();
        PlayerScript players = Find<PlayerScript>();
        // Terra's token, whose animation is turned as it spawns.
        players.Element = 2;
        int player = players.currentPlayer;
        Vector3 atBoard = Camera.main.transform.position;
        string placed = Run($"square {board} 1");
        Assert.Contains("tokens: EarthCoin", placed);
        Assert.Contains("placed: DustEffect x1; EarthAnimation x1;", placed);
        // Only the spawned clone is turned to 270 degrees on x, and the prefab keeps its identity
        // rotation.
        Assert.Equal(Quaternion.Euler(270f, 0f, 0f), GameObject.Find("EarthAnimation(Clone)").transform.rotation);
        Assert.Equal(Quaternion.identity, Find<GridHolderScript>().EarthAnimation.transform.rotation);
        Assert.True(Find<CameraShake>().shakeDuration > 0);
        // At 4.9 seconds the turn and camera are unchanged. By 9.9 seconds the turn has passed to
        // the next player, for example 4 % 4 + 1 = 1, and the camera is back at its start.
        Run("wait 4.9");
        Assert.Equal(player, players.currentPlayer);
        Assert.True(Camera.main.transform.position == atBoard);
        Run("wait 5");
        Assert.Equal(player % 4 + 1, players.currentPlayer);
        Assert.True(Camera.main.transform.position == start);
    }

    [Fact]
    public void FullBoardGoesToTheElementWithMostSquares()
    {
        ToMain();
        // WonBy(3) gives 3,3,3,3,3,4,4,1,2, which is five squares for element 3, so only its score
        // rises.
        Fill(2, WonBy(3));
        Assert.Equal(1, Score(3));
        Assert.Equal(0, Score(1) + Score(2) + Score(4));
        Assert.True(Find<GridHolderScript>().boards[1].GetComponent<BoardScript>().Complete);
        // counter counts the completed boards.
        Assert.Equal(1, Find<GridHolderScript>().counter);
        Assert.Contains("VulcanWinToken x1", Run("wait 0.02"));
    }

    [Fact]
    public void LastBoardMusicThenTheWinnerFanfareAndRestart()
    {
        ToMain();
        // Element 1 takes two of the first five boards and then board 6, so it alone leads with
        // three.
        int[] winners = { 1, 1, 2, 3, 4 };
        for (int board = 1; board <= 5; board++)
        {
            Fill(board, WonBy(winners[board - 1]));
        }
        // Once five boards are complete, the last-board music starts.
        Assert.Contains("music: LastBoard", Run("wait 0.02"));
        Fill(6, WonBy(1));
        // The Winner panel appears between 6.8 and 7.3 seconds after the final board is filled.
        Assert.DoesNotContain("Winner [", Run("wait 6.8"));
        string over = Run("wait 0.5");
        Assert.Contains("Winner [VentiWins]", over);
        Assert.Contains("music: Fanfare", over);
        Assert.Contains("buttons: Restart", over);
        Assert.Contains("scene: MainMenu", Run("click Restart"));
    }

    [Fact]
    public void SkipShowsTheNoticeAndPassesTheTurnAfterItsCount()
    {
        ToMain();
        DieScript die = Find<GameManagement>().die.GetComponent<DieScript>();
        // Setting board 7 before both calls forces a skip instead of relying on a random pick.
        die.board = 7;
        Find<GameManagement>().DieRolling();
        die.RollDie();
        // The notice is shown at 3 seconds and gone by 5. The turn stays with player 1 until a
        // point between 5 and 6 seconds.
        Assert.Contains("SkipTurn [", Run("wait 3"));
        Assert.DoesNotContain("SkipTurn [", Run("wait 2"));
        Assert.Equal(1, Find<PlayerScript>().currentPlayer);
        Run("wait 1");
        Assert.Equal(2, Find<PlayerScript>().currentPlayer);
    }

    [Fact]
    public void ThrownDieComesBackAndReadsTheFaceAbove()
    {
        string screen = ToMain();
        Assert.Contains("die view: (x:870.00, y:300.00, width:330.00, height:275.00)", screen);
        // Starting from 0 proves that the 6 read later comes from this throw.
        Find<DieOutcome>().currentValue = 0;
        // The face still reads 0 at 3.9 seconds and reads 6 by 4.1 seconds.
        Assert.Contains("die face: 0", Run("click Throw", "wait 3.9"));
        Assert.Contains("die face: 6", Run("wait 0.2"));
        Assert.False(Find<GameManagement>().transitioning);
        Run("wait 2");
        Assert.True(Find<GameManagement>().transitioning);
    }

    [Fact]
    public void WildfireDestroysAnAirTokenAndGoes()
    {
        ToMain();
        // Element 1's token goes on square 1 of board 1, and the burn check expects it to be an
        // AirCoin.
        Fill(1, 1);
        string burnt = Run("burn");
        Assert.DoesNotContain("AirCoin", burnt);
        Assert.Contains("Explosion x1; AfterEffect x1;", burnt);
        Assert.True(Find<CameraShake>().shakeDuration > 0);
        // The wildfire object is gone once it has burnt a token.
        Assert.Null(Find<WildfireScript>());
    }
}
