// Plays the engine's part: builds a scene, runs frames of 1/60 s, turns typed commands into input
// and prints what the screen would show.
//   dotnet run --project example -- [SCENE] [SEED]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no state of its own: the scene, objects, input and clock all live in the static Engine and
/// Scenes, so making a new Session starts the whole game over.
/// </summary>
public class Session
{
    public const string Help = "commands: left, right, up, down, submit, tap X Y, click METHOD, wait SECONDS";

    public Session(string scene, int? seed = null)
    {
        Engine.Reset();
        // Must be set before LoadScene, which calls it to make the scene's objects.
        Engine.buildScene = Scenes.Build;
        if (seed.HasValue)
        {
            // Seeding before the scene loads makes every random draw, from the first Awake on,
            // repeat for the same seed.
            UnityEngine.Random.InitState(seed.Value);
        }
        Engine.LoadScene(scene);
        // 0.3 s is 18 frames, enough for the first Awake, Start and Update to run before anything
        // is printed.
        Run(0.3f);
    }

    public static void Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Application.persistentDataPath = Environment.CurrentDirectory;
        Session session = new Session(args.Length > 0 ? args[0] : "SetUp", args.Length > 1 ? int.Parse(args[1]) : (int?)null);
        Console.WriteLine(Help);
        Console.WriteLine(Screen());
        string line;
        // The loop ends when input runs out or when the game calls Application.Quit during a
        // command's frames.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                // If float.Parse cannot read the number given to tap or wait, it throws
                // FormatException, and only the help is printed.
                Console.WriteLine(session.Do(line));
            }
            catch (FormatException)
            {
                Console.WriteLine(Help);
            }
        }
        if (Engine.quit)
        {
            Console.WriteLine("The game quit.");
        }
    }

    /// <summary>Gives one command's input to the next frame, runs 0.3 s (or the wait) and returns
    /// the screen.</summary>
    public string Do(string command)
    {
        // Extra spaces are dropped, so an empty line takes the default branch and prints help
        // without running a frame.
        string[] words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0.3f;
        switch (words.Length > 0 ? words[0] : "")
        {
            // Input set here is cleared at the end of the next frame, so a command gives one frame
            // of input followed by frames with none.
            case "left": Engine.Hold("Horizontal", -1); break;
            case "right": Engine.Hold("Horizontal", 1); break;
            case "up": Engine.Hold("Vertical", 1); break;
            case "down": Engine.Hold("Vertical", -1); break;
            case "submit": Engine.Submit(); break;
            case "tap" when words.Length == 3:
                // X and Y are fractions of the screen: tap 0.5 0.1 puts the touch at pixel (540,
                // 192) of the 1080 by 1920 screen.
                Engine.Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "click" when words.Length == 2:
                // The button's message is sent at once, before any frame of this command runs.
                if (!Scenes.Click(words[1]))
                {
                    return "There is no button for " + words[1] + " on the screen.";
                }
                break;
            case "wait" when words.Length == 2:
                seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
                break;
            default:
                return Help;
        }
        Run(seconds);
        return Screen();
    }

    public void Run(float seconds)
    {
        // The frame count is rounded: 0.3 / (1/60) gives 18 frames, wait 1 gives 60, and wait 0 or
        // less runs none.
        for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Engine.quit; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>The scene, each Text that shows something and each Image with its place, the song
    /// that plays and, in a game scene, the tiles around the camera.</summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("== " + Engine.scene + "\n");
        Dictionary<(int, int), char> tiles = new Dictionary<(int, int), char>();
        foreach (GameObject go in Engine.Objects)
        {
            if (!go.activeInHierarchy)
            {
                continue;
            }
            Transform t = go.transform;
            string place = " (" + t.position.x.ToString("0") + ", " + t.position.y.ToString("0") + ")";
            Text text = go.GetComponent<Text>();
            if (text != null && text.text != "")
            {
                screen.Append("Text" + place + (t.eulerAngles.z != 0 ? " turned " + t.eulerAngles.z : "") + ": " + text.text.Replace("\n", " ") + "\n");
            }
            Image image = go.GetComponent<Image>();
            if (image != null)
            {
                // Scale is shown only when the x scale is not 1, and alpha only below 1, printed
                // as at least 0.00.
                screen.Append("Image " + go.name + place + (t.localScale.x != 1 ? " x scale " + t.localScale.x.ToString("0.00") : "")
                    + (image.sprite != null ? " " + image.sprite.name : "") + (image.color.a < 1 ? " alpha " + Math.Max(0, image.color.a).ToString("0.00") : "") + "\n");
            }
            AudioSource song = go.GetComponent<AudioSource>();
            if (song != null && song.isPlaying)
            {
                screen.Append("Playing " + go.name + ", volume " + song.volume + "\n");
            }
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            (int, int) at = ((int)Math.Round(t.position.x), (int)Math.Round(t.position.y));
            // Tiles are keyed by position rounded to whole units; once a cell holds P, a later
            // sprite in that cell does not replace it.
            if (sprite != null && (!tiles.ContainsKey(at) || tiles[at] != 'P'))
            {
                // The sprite's name is looked up in Art, and the letter at the same index is used:
                // cracked block is index 3, so it shows as h.
                tiles[at] = "P#HhB*|"[Array.IndexOf(Art, sprite.sprite.name)];
            }
        }
        if (Engine.scene.StartsWith("GameScene"))
        {
            screen.Append("tiles: P you, # block, H hard block, h cracked, B bomb, * blast, | wall\n");
            // Nine rows, from four above to four below the camera, and seven columns from x = -3
            // to 3, where the walls stand.
            int middle = (int)Math.Round(Camera.main.transform.position.y);
            for (int y = middle + 4; y >= middle - 4; y--)
            {
                for (int x = -3; x <= 3; x++)
                {
                    screen.Append(tiles.TryGetValue((x, y), out char c) ? c : '.');
                }
                screen.Append(y == middle + 4 ? "  y " + y + "\n" : "\n");
            }
        }
        return screen.ToString();
    }

    /// <summary>
    /// The order must match the letters in Screen, one letter per name.
    /// </summary>
    private static readonly string[] Art = { "player", "block", "hard block", "cracked block", "bomb", "blast", "wall" };
}
