/*
 * Drives the game from typed lines. The constructor seeds the random numbers, asks for MainMenu
 * and runs one frame so that scene exists. Run splits a line into words. Do turns them into one of
 * these: a button action, a message to a square, chooser or the wildfire, a key pressed for one
 * frame, or a wait of many frames. Show then lists what the active scene holds. Each scene's
 * objects and Scenes.Buttons come from the sceneLoaded handler that the static constructor adds,
 * so a LoadScene called by a script takes effect in the next frame Do runs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: loads the scenes, runs the frames and turns typed commands into clicks and key
/// presses; after each command it tells what a player would see.
/// </summary>
public class Game
{
    public const float Frame = 0.02f;
    public static bool Quit;

    static Game()
    {
        // Added once per process, however many Game objects are made; any scene name besides
        // MainMenu and PowerSelect builds the main scene.
        SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
        Application.quitting += () => Quit = true;
    }

    public Game(int seed)
    {
        // Reset because it is static, and a quit in an earlier game would leave it true.
        Quit = false;
        UnityEngine.Random.InitState(seed);
        SceneManager.LoadScene("MainMenu");
        // LoadScene only records the name; this frame loads and builds MainMenu and runs its first
        // Awake, Start and Update.
        Engine.RunFrame(Frame);
    }

    /// <summary>Runs one command, then tells what the screen shows.</summary>
    public string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        return (words.Length == 0 ? "" : Do(words)) + Show();
    }

    string Do(string[] words)
    {
        int frames = 1;
        KeyCode key = KeyCode.None;
        float seconds = 0f;
        switch (words[0])
        {
            case "click" when words.Length == 2:
                if (!Scenes.Buttons.ContainsKey(words[1]) || GameObject.Find(words[1]) == null)
                {
                    return "no button " + words[1] + " here\n";
                }
                Scenes.Buttons[words[1]]();
                break;

            case "square" when words.Length == 3:
                GameObject board = GameObject.Find("Board" + words[1]);
                // n counts from 1 in GetChild order, so square 2 9 clicks child 8 of Board2; a
                // number outside 1 to the board's child count is refused.
                if (board == null || !int.TryParse(words[2], out int n) || n < 1 || n > board.transform.childCount)
                {
                    return "no square " + words[1] + " " + words[2] + "\n";
                }
                GameObject square = board.transform.GetChild(n - 1).gameObject;
                // Taken before the click so that a token the click creates can be told apart from
                // the one already newest.
                Collider before = NewestToken();
                square.SendMessage("OnMouseDown");
                // A token that the click drops lands on the square at once.
                if (NewestToken() != before)
                {
                    NewestToken().transform.position = square.transform.position;
                    square.SendMessage("OnCollisionEnter", new Collision { gameObject = NewestToken().gameObject });
                }
                break;

            case "chooser" when words.Length == 2:
                GameObject chooser = GameObject.Find("Chooser" + words[1]);
                if (chooser == null)
                {
                    return "no chooser " + words[1] + "\n";
                }
                chooser.SendMessage("OnMouseDown");
                break;

            // Numeric text such as 1 also parses, so only a name that matches the parsed key
            // exactly, such as Escape, is taken.
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out key) && key.ToString() == words[1]:
                break;

            case "burn" when words.Length == 1:
                WildfireScript wildfire = UnityEngine.Object.FindObjectOfType<WildfireScript>();
                if (wildfire == null || NewestToken() == null)
                {
                    return "nothing to burn\n";
                }
                wildfire.gameObject.SendMessage("OnTriggerEnter", NewestToken());
                break;

            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0:
                // Rounded to whole frames: wait 0.5 runs 25 frames, and a wait under about half a
                // frame runs none.
                frames = (int)Math.Round(seconds / Frame);
                break;

            default:
                // Also reached by a known word with the wrong word count or a bad number, since
                // its when clause fails.
                return "unknown command: " + string.Join(" ", words) + "\n";
        }

        for (int i = 0; i < frames; i++)
        {
            // The key is held only in the first frame, so key Escape is a single press.
            Engine.RunFrame(Frame, i == 0 ? key : KeyCode.None);
        }
        return "";
    }

    /// <summary>
    /// Tokens are colliders on objects whose tag ends in Coin; the templates in Scenes.Prefabs are
    /// left out, and the last one found counts as newest.
    /// </summary>
    static Collider NewestToken() => UnityEngine.Object.FindObjectsOfType<Collider>()
        .LastOrDefault(c => c.gameObject.tag.EndsWith("Coin") && !Scenes.Prefabs.Contains(c.gameObject));

    /// <summary>The scene, each shown text and image, the shown buttons and what the game holds.</summary>
    public string Show()
    {
        StringBuilder screen = new StringBuilder("scene: " + SceneManager.GetActiveScene().name + "\nshown:");
        foreach (MonoBehaviour shown in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (shown is Text text)
            {
                screen.Append($" {shown.gameObject.name} \"{text.text}\";");
            }
            if (shown is Image image)
            {
                screen.Append($" {shown.gameObject.name} [{image.sprite?.name}{(image.color != Color.white ? " " + image.color : "")}];");
            }
        }
        // Buttons are listed only while an active object of that name exists, the same test that
        // click uses.
        screen.Append("\nbuttons:" + string.Concat(Scenes.Buttons.Keys.Where(b => GameObject.Find(b) != null).Select(b => " " + b)));

        PowersMaster powers = UnityEngine.Object.FindObjectsOfType<PowersMaster>().LastOrDefault();
        if (powers != null)
        {
            // Slots in Air, Earth, Fire, Water order; a slot with no power shows -.
            screen.Append("\npowers:" + string.Concat(new[] { powers.AirPower, powers.EarthPower, powers.FirePower, powers.WaterPower }.Select(p => " " + (p?.name ?? "-"))));
        }
        MusicScript music = UnityEngine.Object.FindObjectOfType<MusicScript>();
        if (music != null && music.GetComponent<AudioSource>().isPlaying)
        {
            screen.Append("\nmusic: " + music.GetComponent<AudioSource>().clip.name);
        }
        // What the scripts placed: the tokens where they stand, and the other copies by kind.
        GameObject[] placed = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => o.name.EndsWith("(Clone)")).ToArray();
        if (placed.Length > 0)
        {
            screen.Append("\ntokens:" + string.Concat(placed.Where(o => o.tag.EndsWith("Coin")).Select(o => $" {o.tag} {o.transform.position};")));
            // Copies made by Instantiate end in (Clone); copies that are not tokens are counted by
            // name, so two AirAnimation copies show as AirAnimation x2.
            screen.Append("\nplaced:" + string.Concat(placed.Where(o => !o.tag.EndsWith("Coin")).GroupBy(o => o.name).Select(g => $" {g.Key.Replace("(Clone)", "")} x{g.Count()};")));
        }
        if (Camera.main != null)
        {
            screen.Append("\ncamera: " + Camera.main.transform.position);
        }
        DieCamera dieCamera = UnityEngine.Object.FindObjectOfType<DieCamera>();
        if (dieCamera != null)
        {
            screen.Append("\ndie view: " + dieCamera.GetComponent<Camera>().pixelRect);
        }
        DieOutcome outcome = UnityEngine.Object.FindObjectOfType<DieOutcome>();
        if (outcome != null)
        {
            screen.Append("\ndie face: " + outcome.currentValue);
        }
        return screen.Append("\n\n").ToString();
    }
}
