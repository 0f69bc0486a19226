/*
 * Builds the objects of a scene by name, sets each script's fields to the objects it reads, and
 * fills Buttons with what a click on each named button calls. Build runs from
 * SceneManager.sceneLoaded, after the old scene's objects are gone and before the frame's Awake
 * calls. It clears Buttons and Prefabs first, so both hold only the new scene's entries. Every
 * scene gets a Menu object whose MenuScript methods back the menu, Ready and Restart buttons.
 * MainMenu and PowerSelect have their own builders, and any other name builds the main board
 * scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of MainMenu, PowerSelect and main as those scenes hold them, with the fields
/// the scripts read, and the buttons each scene has with what a click on each calls. Sprites and
/// clips are blank placeholders named for what they show.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keyed by object name; Game runs an entry only while an active object of that name exists.
    /// </summary>
    public static readonly Dictionary<string, Action> Buttons = new Dictionary<string, Action>();
    // Prefabs are plain active objects with no scripts, out of the way.
    public static readonly List<GameObject> Prefabs = new List<GameObject>();
    /// <summary>
    /// Its order names the PowersMaster fields that PowerSelect sets by reflection.
    /// </summary>
    static readonly string[] elements = { "Air", "Earth", "Fire", "Water" };

    public static void Build(string scene)
    {
        Buttons.Clear();
        Prefabs.Clear();
        MenuScript menu = New("Menu").AddComponent<MenuScript>();
        if (scene == "MainMenu")
        {
            MainMenu(menu);
        }
        else if (scene == "PowerSelect")
        {
            PowerSelect(menu);
        }
        else
        {
            MainScene(menu);
        }
    }

    /// <summary>
    /// An inactive parent hides its children too, since activeInHierarchy looks up through the
    /// parents.
    /// </summary>
    static GameObject New(string name, Transform parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// The RectTransform added here replaces the object's Transform, so the parent is set on it;
    /// the sprite takes the object's name, which Show prints.
    /// </summary>
    static GameObject Picture(string name, Transform parent = null, bool active = true)
    {
        GameObject o = New(name, null, active);
        o.AddComponent<RectTransform>().parent = parent;
        o.AddComponent<Image>().sprite = new Sprite { name = name };
        return o;
    }

    static GameObject Button(string name, Action click)
    {
        // A second button with the same name replaces the first entry.
        Buttons[name] = click;
        return New(name);
    }

    /// <summary>
    /// Put at (0, -100, 0) and listed in Prefabs, which NewestToken skips; copies made from it by
    /// Instantiate keep its tag and get (Clone) added to the name.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject o = New(name);
        o.tag = tag;
        o.transform.position = new Vector3(0f, -100f, 0f);
        Prefabs.Add(o);
        return o;
    }

    static GameObject Token(string name, string tag)
    {
        GameObject o = Prefab(name, tag);
        // The collider is what NewestToken looks for, together with a tag ending in Coin.
        o.AddComponent<Collider>();
        return o;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void MainMenu(MenuScript menu)
    {
        // Built inactive, so neither panel is shown or found by name at the start.
        menu.instructions = Picture("InstructionsPanel", null, false);
        menu.credits = Picture("CreditsPanel", null, false);
        Button("Play", menu.Play);
        Button("Instructions", menu.Instructions);
        Button("Credits", menu.Credits);
        Button("Exit", menu.Exit);
    }

    static void PowerSelect(MenuScript menu)
    {
        PowersMaster powers = New("PowersMaster").AddComponent<PowersMaster>();
        // The power objects sit under PowersMaster, so they are kept with it.
        foreach (string element in elements)
        {
            for (int n = 1; n <= 3; n++)
            {
                // Fields are found by name: Air with n = 2 sets AirPower2 to a new object named
                // AirPower2 under PowersMaster and Air2 to a sprite named Air2, twelve of each in
                // all; a name with no public field makes GetField return null and SetValue throw.
                typeof(PowersMaster).GetField(element + "Power" + n).SetValue(powers, New(element + "Power" + n, powers.transform));
                typeof(PowersMaster).GetField(element + n).SetValue(powers, new Sprite { name = element + n });
            }
        }

        GameObject canvas = New("Canvas");
        // Ready is a button object that the canvas's ReadyButtonActivation holds.
        canvas.AddComponent<ReadyButtonActivation>().Button = Button("Ready", menu.Ready);
        for (int n = 1; n <= 3; n++)
        {
            // Each button is first registered with no action so that its object exists. Its entry
            // is then replaced by the select script's SetPower once PlayerPowers, Canvas and
            // PowerNumber are set.
            AirSelect air = Button("Air" + n, null).AddComponent<AirSelect>();
            air.PlayerPowers = powers.gameObject; air.Canvas = canvas; air.PowerNumber = n; Buttons["Air" + n] = air.SetPower;
            EarthSelect earth = Button("Earth" + n, null).AddComponent<EarthSelect>();
            earth.PlayerPowers = powers.gameObject; earth.Canvas = canvas; earth.PowerNumber = n; Buttons["Earth" + n] = earth.SetPower;
            FireSelect fire = Button("Fire" + n, null).AddComponent<FireSelect>();
            fire.PlayerPowers = powers.gameObject; fire.Canvas = canvas; fire.PowerNumber = n; Buttons["Fire" + n] = fire.SetPower;
            WaterSelect water = Button("Water" + n, null).AddComponent<WaterSelect>();
            water.PlayerPowers = powers.gameObject; water.Canvas = canvas; water.PowerNumber = n; Buttons["Water" + n] = water.SetPower;
        }
        // Info calls Activate on the ActivateUI of the InfoPanel, which starts hidden.
        Button("Info", Picture("InfoPanel", null, false).AddComponent<ActivateUI>().Activate);

        PowerBoardManager manager = New("PowerBoards").AddComponent<PowerBoardManager>();
        GameObject choosers = New("Choosers");
        manager.PowerBordChooser = choosers;
        for (int n = 1; n <= 4; n++)
        {
            // Boards start hidden and sit under PowerBoards, so their BoardScript finds no grid
            // above it.
            GameObject board = Picture("PowerBoard" + n, manager.transform, false);
            board.AddComponent<BoardScript>();
            board.AddComponent<PowerBoard>().PBoardChooser = choosers;
            // Choosers are visible and named Chooser1 to Chooser4, the names the chooser command
            // looks up; each holds its own board, the manager and the shared Choosers parent.
            PowerBoardChooser chooser = Picture("Chooser" + n, choosers.transform).AddComponent<PowerBoardChooser>();
            chooser.gameObject.AddComponent<Collider>();
            chooser.ThisBoard = board;
            chooser.powerBoardManager = manager;
            chooser.theseBoards = choosers;
        }
    }

    static void MainScene(MenuScript menu)
    {
        GameObject gameManager = New("GameManager");
        GameManagement management = gameManager.AddComponent<GameManagement>();
        PlayerScript players = gameManager.AddComponent<PlayerScript>();
        gameManager.AddComponent<RNJESUS>().Players = new int[4];

        GameObject cam = New("Main Camera");
        // The MainCamera tag is what Camera.main looks for; the position set here is the start
        // position CameraScript goes back to.
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(50f, 30f, -30f);
        cam.AddComponent<Camera>();
        CameraScript cameraScript = cam.AddComponent<CameraScript>();
        cameraScript.gameManager = gameManager;
        // CameraScript aims at a board's position plus this offset, so Board3 at (40, 0, 0) gives
        // (42, 12, -8).
        cameraScript.offset = new Vector3(2f, 12f, -8f);
        cameraScript.cameraShakeAmount = 0.2f;
        cameraScript.cameraShakeTime = 0.5f;
        cam.AddComponent<CameraShake>();

        GridHolderScript grid = New("Grid").AddComponent<GridHolderScript>();
        grid.player = gameManager;
        grid.cam = cam.GetComponent<Camera>();
        // The grid holds the token and effect prefabs, and each board's BoardScript copies them
        // from the grid above it in Awake.
        grid.AirToken = Token("AirToken", "AirCoin");
        grid.EarthToken = Token("EarthToken", "EarthCoin");
        grid.FireToken = Token("FireToken", "FireCoin");
        grid.WaterToken = Token("WaterToken", "WaterCoin");
        grid.AirAnimation = Prefab("AirAnimation");
        grid.EarthAnimation = Prefab("EarthAnimation");
        grid.FireAnimation = Prefab("FireAnimation");
        grid.WaterAnimation = Prefab("WaterAnimation");
        grid.VentiWinToken = Prefab("VentiWinToken");
        grid.TerraWinToken = Prefab("TerraWinToken");
        grid.VulcanWinToken = Prefab("VulcanWinToken");
        grid.NeptuneWinToken = Prefab("NeptuneWinToken");
        grid.DustEffect = Prefab("DustEffect");
        GameObject[] boards = new GameObject[6];
        for (int b = 0; b < 6; b++)
        {
            boards[b] = New("Board" + (b + 1), grid.transform);
            boards[b].transform.position = new Vector3(20f * b, 0f, 0f);
            boards[b].AddComponent<BoardScript>();
            for (int s = 0; s < 9; s++)
            {
                GameObject square = New("Square" + (s + 1), boards[b].transform);
                // Boards stand 20 apart along x, with nine squares each in a 3 by 3 grid 2 apart.
                // Square6 (s = 5) sits at column 5 % 3 = 2 and row 5 / 3 = 1, so on Board2 at (20,
                // 0, 0) it is at (24, 0, 2).
                square.transform.position = boards[b].transform.position + new Vector3(s % 3 * 2f, 0f, s / 3 * 2f);
                square.AddComponent<Collider>();
                // At build time the nine squares are each board's only children, made in order, so
                // the square command's N reaches SquareN.
                square.AddComponent<SquareScript>().GameManager = gameManager;
            }
        }

        GameObject dieImage = Picture("DieImage");
        DieImage effect = dieImage.AddComponent<DieImage>();
        effect.translateSpeed = 100f;
        effect.scaleSpeed = 1f;
        effect.transY = 1f;
        effect.scale = new Vector2(100f, 100f);
        effect.startingScale = new Vector2(200f, 200f);
        effect.destination = New("DieSpot").AddComponent<RectTransform>();
        effect.destination.anchoredPosition = new Vector2(0f, 100f);
        effect.pulseImage = New("Pulse");
        effect.pulseImage.AddComponent<RectTransform>();

        GameObject die = New("Die");
        DieScript dieScript = die.AddComponent<DieScript>();
        dieScript.gameManager = gameManager;
        dieScript.Die_Image = dieImage;
        // The seventh face is the skip face.
        dieScript.faces = new Sprite[7];
        for (int f = 0; f < 7; f++)
        {
            // Faces 1 to 6 are Face1 to Face6 at indexes 0 to 5, and index 6 is Skip.
            dieScript.faces[f] = new Sprite { name = f < 6 ? "Face" + (f + 1) : "Skip" };
        }
        dieScript.rollDuration = 1f;
        RNJESUS dieBoards = die.AddComponent<RNJESUS>();
        // This second RNJESUS, on the die, holds the six boards and has ignorePlayerOrder set,
        // unlike the one on GameManager.
        dieBoards.ignorePlayerOrder = true;
        dieBoards.Boards = boards;
        die.AddComponent<DieValue>();
        die.AddComponent<Animator>();
        die.AddComponent<AudioSource>().clip = Clip("DieRoll");

        GameObject music = New("Music");
        music.AddComponent<AudioSource>().clip = Clip("Theme");
        // Started here, so Show reports music: Theme from the first frame of the scene.
        music.GetComponent<AudioSource>().Play();
        MusicScript musicScript = music.AddComponent<MusicScript>();
        musicScript.lastBoardMusic = Clip("LastBoard");
        musicScript.winnerMusic = Clip("Fanfare");

        GameObject[] slots = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            slots[i] = Picture("Player" + (i + 1));
            // Each slot has a score text under it, whose UIScript reads the GameManager for player
            // i + 1.
            Score("Score" + (i + 1), slots[i].transform, gameManager, i + 1);

            ActivateStar holder = New("StarHolder" + (i + 1)).AddComponent<ActivateStar>();
            // Each star is a child of its holder, so hiding a holder hides its star too.
            holder.star = Picture("Star" + (i + 1), holder.transform);
            holder.gameManager = gameManager;
            holder.thisPlayer = i + 1;
            StarScript star = holder.star.AddComponent<StarScript>();
            star.gameManager = gameManager;
            star.thisPlayer = i + 1;
            star.rotation = 30f;
        }
        Score("TurnText", null, gameManager, 5);

        GameObject winner = Picture("Winner");
        VictorImages victor = winner.AddComponent<VictorImages>();
        victor.Venti = new Sprite { name = "VentiWins" };
        victor.Terra = new Sprite { name = "TerraWins" };
        victor.Vulcan = new Sprite { name = "VulcanWins" };
        victor.Neptune = new Sprite { name = "NeptuneWins" };
        victor.Draw = new Sprite { name = "Draw" };

        players.player = new Player[4];
        string[] names = { "Venti", "Terra", "Vulcan", "Neptune" };
        for (int i = 0; i < 4; i++)
        {
            // Avatars are named Venti, Terra, Vulcan and Neptune in player order, the same names
            // the win tokens and victory sprites use.
            players.player[i].avatar = new Sprite { name = names[i] };
        }
        players.BoardHolder = grid.gameObject;
        players.WinnerImage = winner;
        players.GameManager = gameManager;
        players.die = die;
        players.Player1 = slots[0];
        players.Player2 = slots[1];
        players.Player3 = slots[2];
        players.Player4 = slots[3];

        GameObject dieCamera = New("DieCamera");
        dieCamera.AddComponent<Camera>();
        dieCamera.AddComponent<DieCamera>();

        GameObject die3D = New("Die3D");
        // The 3D die stands apart at x = 200, away from the boards, whose squares lie between x =
        // 0 and 104.
        die3D.transform.position = new Vector3(200f, 0f, 0f);
        die3D.AddComponent<Rigidbody>();
        DieRoll dieRoll = die3D.AddComponent<DieRoll>();
        dieRoll.gameManager = gameManager;
        dieRoll.dieCamera = dieCamera.GetComponent<Camera>();
        die3D.AddComponent<DieOutcome>().GameManager = gameManager;
        // Opposite faces add up to 7; the six stands on top.
        Vector3[] sides = { new Vector3(0f, -1f, 0f), Vector3.forward, new Vector3(1f, 0f, 0f), new Vector3(-1f, 0f, 0f), Vector3.back, Vector3.up };
        for (int v = 1; v <= 6; v++)
        {
            GameObject face = New("Face" + v, die3D.transform);
            // Face v sits one unit from the centre along sides[v - 1], so Face3 is at (201, 0, 0)
            // and Face4 opposite it at (199, 0, 0).
            face.transform.position = die3D.transform.position + sides[v - 1];
            face.AddComponent<Collider>();
            face.AddComponent<DieValue>().value = v;
        }

        GameObject wildfire = New("Wildfire");
        wildfire.transform.position = new Vector3(50f, 0f, 40f);
        // The burn command sends the newest token to this object's scripts as OnTriggerEnter.
        wildfire.AddComponent<Collider>();
        WildfireScript fire = wildfire.AddComponent<WildfireScript>();
        fire.explosion = Prefab("Explosion");
        fire.afterEffect = Prefab("AfterEffect");
        fire.shakeForce = 0.5f;
        fire.shakeTime = 1f;

        management.MusicSource = music;
        management.dieCamera = dieCamera.GetComponent<Camera>();
        management.die = die;
        management.Die_Image = dieImage;
        // Built shown, so that its own Awake hides it at the start.
        management.skipTurn = Picture("SkipTurn");
        management.skipTurn.AddComponent<SkipTurnScript>();
        management.skipTurnCounter = 3f;
        management.restartButton = Button("Restart", menu.Restart);
        // One click runs ChooseBoard, DieRolling and RollDie in that order, before the frame that
        // follows.
        Button("Roll", () =>
        {
            dieScript.ChooseBoard();
            management.DieRolling();
            dieScript.RollDie();
        });
        Button("Throw", dieRoll.RollDie);
    }

    static void Score(string name, Transform parent, GameObject gameManager, int thisPlayer)
    {
        // Each score or turn object gets a Text for Show to print and a UIScript pointed at the
        // GameManager.
        GameObject o = New(name, parent);
        o.AddComponent<Text>();
        UIScript ui = o.AddComponent<UIScript>();
        ui.ScoreHolder = gameManager;
        ui.thisPlayer = thisPlayer;
    }
}
