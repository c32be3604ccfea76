using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh engine, a save folder of its own and the player's scenes, and types its
/// commands as the player does.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter ();
    readonly TextWriter console = Console.Out;
    readonly string folder = Directory.CreateTempSubdirectory ().FullName;

    protected Play ()
    {
        Engine.Reset ();
        Application.dataPath = Path.Combine (folder, "Data");
        game.kaisuu = 0;
        charaselect.select = 0;
        Console.SetOut (output);
        Scenes.Register ();
    }

    public void Dispose ()
    {
        Console.SetOut (console);
        Directory.Delete (folder, true);
    }

    protected string Printed => output.ToString ();
    protected static string Scene => SceneManager.GetSceneAt (0).name;

    protected static void Do (params string[] commands)
    {
        foreach (string command in commands) Player.Do (command);
    }

    protected static GameObject Find (string name) => Engine.objects.First (o => o.name == name);
    protected static bool Shown (string name) => Engine.objects.Any (o => o.name == name && o.activeInHierarchy);
}
