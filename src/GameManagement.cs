/*
 * Holds the turn's phase flags and timers. ReturnToStart, DieRolling and PlayOnBoard each leave
 * only one of gotoStartPosition, rollingDie or playingBoard set. Update counts down the post-move
 * animation, starts the final-board music, delays the winner fanfare and times skipped turns. When
 * playingAnimation is raised, Update waits timeReset seconds, then returns to the start phase and
 * advances PlayerScript's turn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagement : MonoBehaviour
{
	public GameObject MusicSource;
	public Camera dieCamera;
	public GameObject die;
	public GameObject skipTurn;
	public GameObject restartButton;
	public GameObject Die_Image;

	public int winner;

	/// <summary>
	/// Other components read these phase flags: rollingDie gates DieOutcome, playingBoard gates
	/// square clicks, and DieRoll sets transitioning.
	/// </summary>
	public bool gotoStartPosition;
	public bool rollingDie;
	public bool playingBoard;
	public bool transitioning;
	public bool followCoin;

	public bool GameOver;
	private bool playingFanfare;
	private float musicTimer = 7f;
    public bool lastBoard;
	private bool playingFinalMusic;

	private float Timer;
	public float timeReset = 5f;
	public bool playingAnimation;

	public float skipTurnCounter;
	private float skipTurnCounterReset;

	private bool isTurnSkipped;
	private bool continueSkip;

	/// <summary>
	/// Awake runs before any Start, so the restart button is hidden before the first frame.
	/// </summary>
	private void Awake ()
	{
		restartButton.SetActive (false);
	}
	private void Start ()
	{
		gotoStartPosition = true;
		rollingDie = false;
		playingBoard = false;
		transitioning = false;
		playingAnimation = false;
		Timer = timeReset;

		GameOver = false;
        lastBoard = false;

		playingFinalMusic = false;
		playingFanfare = false;

		isTurnSkipped = false;
		continueSkip = false;
		// Captures the inspector value of skipTurnCounter so that each skip countdown restarts
		// from the same length.
		skipTurnCounterReset = skipTurnCounter;
	}

	private void Update ()
	{
		if (playingAnimation)
		{
			playingBoard = false;
			Timer -= Time.deltaTime;
			if (Timer <= 0)
			{
				ReturnToStart ();
				Timer = timeReset;
				playingAnimation = false;
				GetComponent<PlayerScript> ().IncrementTurn ();
			}
		}

        if (lastBoard)
        {
			if (!playingFinalMusic)
			{
				MusicSource.GetComponent<MusicScript> ().LastBoard ();
				playingFinalMusic = true;
			}
        }


		if (GameOver)
		{
			if (!playingFanfare)
			{
				// The fanfare waits musicTimer seconds (7 by default) after GameOver is set;
				// musicTimer is never refilled, and playingFanfare also keeps it to one play.
				musicTimer -= Time.deltaTime;
				if (musicTimer <= 0)
				{
					MusicSource.GetComponent<MusicScript> ().Winner ();
					restartButton.SetActive (true);
					playingFanfare = true;
				}
			}
		}

		if (isTurnSkipped)
		{
			skipTurnCounter -= Time.deltaTime;
			if (skipTurnCounter <= 0)
			{
				continueSkip = true;
				skipTurnCounter = skipTurnCounterReset;
				isTurnSkipped = false;
			}
		}
	}

	public void ReturnToStart ()
	{ 
		gotoStartPosition = true;
		rollingDie = false;
		playingBoard = false;
		transitioning = false;
		die.GetComponent<DieScript>().canRoll = true;
		Die_Image.GetComponent<DieImage>().playEffect = false;
	}

	/// <summary>
	/// Ignored while the die's DieScript reports that it cannot roll, so the phases stay as they
	/// were.
	/// </summary>
	public void DieRolling ()
	{
		if (die.GetComponent<DieScript> ().canRoll == true)
		{
			gotoStartPosition = false;
			rollingDie = true;
			playingBoard = false;
			transitioning = false;
		}
	}

	public void PlayOnBoard ()
	{
		gotoStartPosition = false;
		rollingDie = false;
		playingBoard = true;
		transitioning = false;
	}

	/// <summary>
	/// Works in two steps: the first call only starts the skipTurnCounter countdown, and a call
	/// made after the countdown ends returns to start and advances the turn. Example: with a
	/// counter of 2, a call at 0 s only starts the countdown, and a call at 2.5 s skips the turn.
	/// </summary>
	public void SkipTurn ()
	{
		isTurnSkipped = true;

		if (continueSkip)
		{
			ReturnToStart ();
			GetComponent<PlayerScript> ().IncrementTurn ();

			continueSkip = false;
			isTurnSkipped = false;
		}
	}
}
