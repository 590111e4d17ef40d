// Runs a scene through the example's own code, on a save folder of its own, and keeps the log.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;
    private readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();
    protected Session game;

    protected Play()
    {
        Application.persistentDataPath = folder;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Engine.Reset();
        Directory.Delete(folder, true);
    }

    protected string SaveFile
    {
        get { return Path.Combine(folder, "playerInfo.dat"); }
    }

    protected string Start(string scene)
    {
        game = new Session(scene, 1);
        return Session.Screen();
    }

    /// <summary>Runs the commands as typed into the example; gives the last screen.</summary>
    protected string Do(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands)
        {
            screen = game.Do(command);
        }
        return screen;
    }

    protected static GameManager Manager
    {
        get { return Find<GameManager>(); }
    }

    protected static Vector3 PlayerAt
    {
        get { return Find<PlayerController>().transform.position; }
    }

    /// <summary>Takes the spawned tiles away, so that a test lays out its own.</summary>
    protected static void Clear()
    {
        foreach (GameObject go in Engine.Objects)
        {
            if (go.GetComponent<BlockScript>() != null || go.GetComponent<BombScript>() != null)
            {
                UnityEngine.Object.Destroy(go);
            }
        }
        Engine.Frame();
    }

    protected static void Place(GameObject prefab, int x, int y)
    {
        UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
        Engine.Frame();
    }

    /// <summary>The tile at (x, y) other than the player, or null.</summary>
    protected static GameObject At(int x, int y)
    {
        return Engine.Objects.Find(go => !go.CompareTag("Player") && go.GetComponent<SpriteRenderer>() != null
            && Math.Round(go.transform.position.x) == x && Math.Round(go.transform.position.y) == y);
    }

    /// <summary>Puts the player at that depth, where it then stands.</summary>
    protected static void Dive(int depth)
    {
        PlayerController player = Find<PlayerController>();
        player.transform.position = new Vector3(0, -depth, 0);
        Set(player, "goPos", new Vector2(0, -depth));
    }

    /// <summary>Starts the timer, then lets it run out at once.</summary>
    protected void Die()
    {
        Do("left");
        Manager.curTime = 0;
        Do("wait 0.1");
    }

    protected static T Find<T>() where T : Component
    {
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }

    protected static object Get(object target, string field)
    {
        return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    protected static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
