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
