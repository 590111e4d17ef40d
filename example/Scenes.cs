// Builds the game's scenes in code, as the engine would load them from its scene files: the
// objects, their scripts and the values set in them. Art and sounds are blank placeholders.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene by name when Engine.LoadScene calls Build, and records which buttons call
/// which methods so that Click can press them later; Block, HardBlock, Bomb, Explosion and Wall are
/// the tile templates of the last game scene built.
/// </summary>
public static class Scenes
{
    // The scene's UI buttons by the method they are wired to: the button and the object called.
    private static readonly Dictionary<string, (GameObject button, GameObject target)> buttons = new Dictionary<string, (GameObject, GameObject)>();

    public static GameObject Block, HardBlock, Bomb, Explosion, Wall;

    public static void Build(string name)
    {
        // Entries from the last scene would point at objects that loading may have destroyed.
        buttons.Clear();
        bool game = name == "GameScene" || name == "GameScene_PC";
        // Every scene gets these shared objects first; Engine.Frame visits objects in the order
        // they were made, so their scripts are woken, started and updated before the scene's own.
        Add<GameControl>(New("GameControl"));
        GameObject audio = New("AudioManager");
        AudioSource[] songs = { Add<AudioSource>(New("title song", 0, 0, audio)), Add<AudioSource>(New("death song", 0, 0, audio)), Add<AudioSource>(New("game song", 0, 0, audio)) };
        // A game scene starts with the game song as the one playing, and every other scene starts
        // with the title song.
        Add<AudioManager>(audio, "songs", songs, "playingSong", songs[game ? 2 : 0]);
        Image fade = Picture("FadeScreen", 0, 0);
        fade.color = Color.black;
        Add<FadeManager>(New("FadeManager"), "fadeScreen", fade, "infoColor", new Color(0, 0, 0, -1.8f));
        GameObject camera = New("Main Camera", 0, 0);
        // Camera.main only finds a live object tagged MainCamera that has a Camera.
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        switch (name)
        {
            case "SetUp":
                Add<SetUpScript>(New("SetUp"));
                break;
            case "MainMenu":
                MainMenu();
                break;
            case "CharacterSelect":
                CharacterSelect();
                break;
            case "MainMenu_PC":
                MainMenuPC();
                break;
            case "LocalLeaderboard":
                Add<LocalLeaderboard>(New("LocalLeaderboard"), "score", 500, "names", new Text[0]);
                break;
            default:
                // Any other name that is not a game scene keeps just the shared objects made
                // above.
                if (!game)
                {
                    Debug.Log("There is no scene " + name);
                    return;
                }
                // Only GameScene gets touch controls; GameScene_PC builds the same level for keys.
                GameScene(camera, name == "GameScene");
                break;
        }
    }

    /// <summary>Presses the button wired to the method, if it is on screen.</summary>
    public static bool Click(string method)
    {
        // Returns false when no button was wired to the method in this scene, when the button is
        // gone, or when it or a parent is inactive.
        if (!buttons.TryGetValue(method, out var wired) || wired.button == null || !wired.button.activeInHierarchy)
        {
            return false;
        }
        // The message goes to the target object's scripts; the Button component on the button
        // object takes no part.
        wired.target.SendMessage(method);
        return true;
    }

    private static void MainMenu()
    {
        GameObject menu = New("Menu");
        Sprite volumeOn = Art("volumeOn"), volumeOff = Art("volumeOff"), hintOn = Art("hintOn"), hintOff = Art("hintOff");
        // The menu buttons all target the Menu object, so its MenuScript gets their messages.
        Button(menu, "StartGame", 0, 200);
        Button(menu, "OpenInfo", 0, 0);
        Button(menu, "ChangeSettings", 0, -200);
        GameObject info = New("Info");
        Label("InfoText", "DIG DOWN BEFORE THE TIME RUNS OUT. BOMBS BLOW UP WHAT IS NEXT TO THEM.", 0, 300, info);
        // Made as a child of Info, so it can be clicked only while Info is shown.
        Button(menu, "ShutDownInfo", 0, -300, info);
        GameObject settings = New("Settings");
        Picture("SettingsPanel", 0, -600, settings);
        Button(menu, "Reset", 400, -800, settings);
        GameObject stats = New("Stats");
        Text[] texts = StatsTexts(stats);
        Button(menu, "ShutDownStats", 0, -500, stats);
        // Only Stats is hidden here; Info and Settings start active.
        stats.SetActive(false);
        // Fields come in name and value pairs; the Button calls inside the list make the remaining
        // buttons, in the order written, before MenuScript is added.
        Add<MenuScript>(menu, "InfoSpace", info, "settingGO", settings, "statsGO", stats, "nextLevel", "CharacterSelect",
            "volumeOn", volumeOn, "volumeOff", volumeOff, "hintOn", hintOn, "hintOff", hintOff,
            "hintButton", Button(menu, "Tip", -400, -600, null, hintOn), "volumeButton", Button(menu, "Volume", -200, -600, null, volumeOn),
            "leaderboardButton", Button(menu, "Leaderboard", 0, -600), "achievementButton", Button(menu, "Achievement", 200, -600),
            "statsButton", Button(menu, "OpenStats", 400, -600),
            "gamesPlayedText", texts[0], "scoreText", texts[1], "comboText", texts[2], "depthText", texts[3], "timePlayedText", texts[4], "averagePlayTime", texts[5]);
    }

    private static void CharacterSelect()
    {
        GameObject manager = New("CharacterSelect");
        // The list starts with the fixed fields and gets one name and button pair per character.
        List<object> fields = new List<object> { "charInfoText", Label("CharInfo", "", 0, -400), "selectRing", Picture("SelectRing", 0, 0).gameObject,
            "startbutton", Button(manager, "StartFade", 0, -700) };
        string[] characters = { "PickMan", "Seagurd", "Cawka", "Gunborg", "Hedgy", "Rusty" };
        string[] fieldNames = { "pickManButton", "seagurdButton", "cawkaButton", "gunborgButton", "hedgieButton", "rustyButton" };
        for (int i = 0; i < characters.Length; i++)
        {
            fields.Add(fieldNames[i]);
            // The buttons form three columns 300 apart in two rows: Hedgy, index 4, gets x = -300
            // + 300 * 1 = 0 and y = 300 - 300 * 1 = 0, the middle of the second row.
            fields.Add(Button(manager, characters[i], -300 + 300 * (i % 3), 300 - 300 * (i / 3)));
        }
        Add<CharacterSelectManager>(manager, fields.ToArray());
    }

    private static void MainMenuPC()
    {
        string[] entries = { "START", "INFO", "STATS", "MUSIC & SFX ON", "QUIT" };
        Text[] list = new Text[entries.Length];
        for (int i = 0; i < entries.Length; i++)
        {
            // Entries go down 150 per row from y = 400, so QUIT, index 4, is at y = -200.
            list[i] = Label(entries[i], entries[i], 0, 400 - 150 * i);
        }
        GameObject info = New("Info");
        Label("InfoText", "DIG DOWN BEFORE THE TIME RUNS OUT. BOMBS BLOW UP WHAT IS NEXT TO THEM.", 0, 600, info);
        GameObject stats = New("Stats");
        Text[] texts = StatsTexts(stats);
        // Info and Stats are passed as arrays of one, and the MUSIC & SFX ON entry doubles as the
        // volume text.
        Add<MenuPC>(New("MenuPC"), "arrow", Picture("Arrow", -300, 400), "listOfTexts", list, "InfoSpace", new[] { info }, "statsGO", new[] { stats },
            "gamesPlayedText", texts[0], "scoreText", texts[1], "comboText", texts[2], "depthText", texts[3], "timePlayedText", texts[4], "averagePlayTime", texts[5],
            "volumeText", list[3]);
    }

    private static Text[] StatsTexts(GameObject parent)
    {
        Text[] texts = new Text[6];
        string[] names = { "GamesPlayed", "TopScore", "HighestCombo", "LowestDepth", "TimeInGame", "AverageTime" };
        for (int i = 0; i < texts.Length; i++)
        {
            // Two columns at x = -150 and 150, with rows at y = 500, 300 and 100: AverageTime,
            // index 5, lands at (150, 100).
            texts[i] = Label(names[i], "", 300 * (i % 2) - 150, 500 - 200 * (i / 2), parent);
        }
        return texts;
    }

    private static void GameScene(GameObject camera, bool touch)
    {
        Sprite cracked = Art("cracked block");
        // The particles, like the tiles below, are taken out of the scene at once and serve only
        // as templates.
        ParticleSystem particles = Add<ParticleSystem>(Engine.MakePrefab(New("Particles")));
        Block = Tile("Block", "Block", "DestroyableByExplosion", "block");
        Add<BlockScript>(Block, "healthValue", 1);
        HardBlock = Tile("HardBlock", "Block", "DestroyableByExplosion", "hard block");
        Add<BlockScript>(HardBlock, "healthValue", 2, "crackedIfHit", true, "crackedImage", cracked);
        Explosion = Tile("Explosion", "Default", "Untagged", "blast");
        Explosion.GetComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
        // The blast is a trigger, and Engine.Triggers only checks pairs that start from a trigger
        // collider, so this is what makes blasts report what they touch.
        Explosion.GetComponent<BoxCollider2D>().isTrigger = true;
        Add<ExplosionScript>(Explosion, "newBomb", Explosion);
        Bomb = Tile("Bomb", "Block", "Bomb", "bomb");
        Add<BombScript>(Bomb, "bombExplosionObject", Explosion, "explodeSfx", new[] { new AudioClip() }, "block", Block, "bombParticle", particles);
        Wall = Tile("Side", "Side", "Untagged", "wall");

        GameObject player = New("Player", 0, 0);
        player.tag = "Player";
        // The player is made in the scene, not as a template, at the origin with a box smaller
        // than a whole unit.
        Add<BoxCollider2D>(player, "size", new Vector2(0.8f, 0.8f));
        Add<SpriteRenderer>(player, "sprite", Art("player"));
        GameObject graphics = New("Graphics", 0, 0, player);
        Add<Animator>(graphics);
        // Right, Left and Below are child points one unit to either side of the player and one
        // unit under it.
        Add<PlayerController>(player, "right", New("Right", 1, 0, player).transform, "left", New("Left", -1, 0, player).transform,
            "below", New("Below", 0, -1, player).transform, "graphics", graphics, "strikeSfx", new AudioClip(), "blockDestroyParticle", particles);
        Add<CameraScript>(camera, "playerGO", player);
        // Two live copies of the wall stand at x = -3 and 3, the edges of the seven columns that
        // Screen draws.
        Object.Instantiate(Wall, new Vector3(-3, 0, 0), Quaternion.identity);
        Object.Instantiate(Wall, new Vector3(3, 0, 0), Quaternion.identity);

        GameObject manager = New("GameManager");
        Text multiplier = Label("Multiplier", "", 350, 650);
        multiplier.fontSize = 40;
        GameObject over = New("GameOver");
        // With touch, the title sits under GameOver and shows and hides with it; with keys, it is
        // a root object that RetryPC holds.
        Text gameOver = Label("GameOverText", "GAME OVER", 0, 300, touch ? over : null);
        if (touch)
        {
            Button(manager, "Retry", -200, 0, over);
            Button(manager, "Menu", 200, 0, over);
        }
        Add<GameManager>(manager, "foreBar", Picture("TimeBar", 0, 850), "depthText", Label("Depth", "", -350, 900), "scoreText", Label("Score", "", 0, 900),
            "firstInputText", Label("FirstInput", touch ? "TAP TO START" : "PRESS A KEY TO START", 0, 0), "multiplierText", multiplier,
            "powerUpText", Label("PowerUp", "", 0, 500), "gameOverGO", over, "deathSound", new AudioClip(),
            "hintObject1", Label("Hint1", touch ? "TAP LEFT OR RIGHT TO MOVE AND DIG" : "LEFT OR RIGHT TO MOVE AND DIG", 0, -500).gameObject,
            "hintObject2", Label("Hint2", touch ? "TAP THE BOTTOM TO DIG DOWN" : "DOWN TO DIG DOWN", 0, -600).gameObject,
            "hintObject3", Label("Hint3", "GOING DOWN ADDS TIME", 0, -700).gameObject);
        // On the phone the buttons do RetryPC's work: it stays disabled and only shows the title.
        Add<RetryPC>(manager, "options", touch ? new Text[0] : new[] { Label("RetryOption", "RETRY", 0, -100), Label("MenuOption", "MENU", 0, -250) },
            "gameOverText", gameOver, "arrow", touch ? null : Picture("Arrow", -250, 0)).enabled = !touch;
        // Both sides get the same Wall template.
        Add<SpawnManager>(New("SpawnManager"), "cubes", new[] { Block, Block, Block, HardBlock, Bomb }, "deeperCubes", new[] { Block, HardBlock, HardBlock, Bomb },
            "normalCubes", new[] { Block, HardBlock }, "playerGO", player, "leftSide", Wall, "rightSide", Wall);
        if (touch)
        {
            Add<TouchInputScript>(New("TouchInput"));
        }
    }

    private static GameObject Tile(string name, string layer, string tag, string art)
    {
        // The template leaves the scene before its components are added, so its scripts are never
        // run by Engine.Frame; the components still go on it.
        GameObject go = Engine.MakePrefab(New(name));
        go.layer = LayerMask.NameToLayer(layer);
        go.tag = tag;
        Add<BoxCollider2D>(go);
        Add<SpriteRenderer>(go, "sprite", Art(art));
        return go;
    }

    private static GameObject New(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    // Adds a script and sets its fields by name, public or [SerializeField], as a scene file does.
    private static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        T component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Each name is looked up among the fields declared on T and the public fields it
            // inherits, so private fields of a base class are not found; a name that matches none
            // makes GetField return null, after which SetValue throws, and an odd count runs past
            // the end of the array.
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        }
        return component;
    }

    private static Sprite Art(string name)
    {
        // Only the name is set; Screen reads it to pick a tile letter.
        return new Sprite { name = name };
    }

    private static Text Label(string name, string text, float x, float y, GameObject parent = null)
    {
        return Add<Text>(New(name, x, y, parent), "text", text);
    }

    private static Image Picture(string name, float x, float y, GameObject parent = null, Sprite sprite = null)
    {
        return Add<Image>(New(name, x, y, parent), "sprite", sprite);
    }

    private static Button Button(GameObject target, string method, float x, float y, GameObject parent = null, Sprite sprite = null)
    {
        Image image = Picture(method + "Button", x, y, parent, sprite);
        // Keyed by method, so a second button for the same method replaces the first.
        buttons[method] = (image.gameObject, target);
        return Add<Button>(image.gameObject);
    }
}
