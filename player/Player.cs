// The player, which does the Unity player's part: it loads the build's first scene (or the one
// named on the command line), steps frames and turns typed commands into clicks and key presses.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game from a console: Main registers the scenes, loads the scene named by the first
/// argument (or "title") and passes each typed line to Do. The loop stops when the engine sets its
/// quit flag, input ends or "exit" is typed. Do reads one command: click, key and mouse act once
/// and then step one frame, and wait runs the engine for the given seconds. Show prints the scene
/// at index 0 and each active object with its text, true animator bools, playing clip and fade
/// level.
/// </summary>
public static class Player
{
    public static void Main (string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Scenes.Register ();
        Engine.Load (args.Length > 0 ? args[0] : "title");
        string line;
        // The quit flag is checked before the next read, so a command that sets it ends the loop
        // without waiting for more input.
        while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "exit")
            Do (line);
        if (Engine.quit) Console.WriteLine ("[quit]");
    }

    /// <summary>Carries out one typed command.</summary>
    public static void Do (string line)
    {
        // The line is split at the first space only, so "click Start Button" keeps "Start Button"
        // as one name.
        string[] words = line.Trim ().Split (' ', 2);
        string arg = words.Length > 1 ? words[1].Trim () : "";
        string[] xy = arg.Split (' ', StringSplitOptions.RemoveEmptyEntries);
        if (words[0] == "click")
        {
            // The event system's part: the active object of that name gets the click.
            GameObject target = Engine.objects.FirstOrDefault (o => o.name == arg && o.activeInHierarchy);
            IPointerClickHandler[] handlers = target == null ? new IPointerClickHandler[0] : target.GetComponents<IPointerClickHandler> ();
            if (handlers.Length == 0) Console.WriteLine ("nothing was clicked: " + arg);
            foreach (IPointerClickHandler handler in handlers) handler.OnPointerClick (new PointerEventData ());
            // The frame steps even when nothing was clicked.
            Engine.Step ();
        }
        else if (words[0] == "key" && arg.Length == 1 && char.IsLetter (arg[0]) && Enum.TryParse (arg, true, out KeyCode key))
        {
            Input.PressKey (key);
            Engine.Step ();
        }
        else if (words[0] == "mouse" && xy.Length == 2 && float.TryParse (xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                 && float.TryParse (xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
        {
            Input.Click (x, y);
            Engine.Step ();
        }
        else if (words[0] == "wait" && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            Engine.Run (seconds);
        else if (words[0] == "show")
            Show ();
        else
            Console.WriteLine ("commands: click NAME, key K, mouse X Y, wait S, show, exit");
    }

    // The screen: the scene, then each active object with what it shows.
    static void Show ()
    {
        Console.WriteLine ("scene " + SceneManager.GetSceneAt (0).name);
        foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy))
        {
            string line = "  " + o.name + " " + o.transform.position;
            foreach (Component c in o.components)
                line += c switch
                {
                    Text text => " \"" + text.text + "\"",
                    Animator animator => string.Concat (animator.bools.Where (b => b.Value).Select (b => " [" + b.Key + "]")),
                    AudioSource audio when audio.isPlaying => " playing " + audio.clip.name,
                    FadeManager fade when fade.isFading => " fade " + fade.fadeAlpha.ToString ("0.00", CultureInfo.InvariantCulture),
                    _ => "",
                };
            Console.WriteLine (line);
        }
    }
}
