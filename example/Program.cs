using System;
using UnityEngine;

// Does the host's part: registers the scenes, loads the one asked for and runs its frames with a
// fixed demo input, printing the game's log and one line of state a second.
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "Intro";
        float seconds = args.Length > 1 ? float.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture) : 20;
        Host.Reset(prefsFromFile: true);
        // Like the console's collapse: a line the game logs again within the same second shows once.
        var shown = new System.Collections.Generic.HashSet<string>();
        int repeats = 0;
        Host.log = line => { if (shown.Add(line)) Console.WriteLine(line); else repeats++; };
        Scenes.Register();
        Host.LoadScene(scene);

        string current = scene;
        float sceneStart = 0;
        for (int frame = 1; frame * Host.FrameStep <= seconds + 1e-4f; frame++)
        {
            if (Application.loadedLevelName != current) { current = Application.loadedLevelName; sceneStart = Time.time; }
            Demo.Input(current, Time.time - sceneStart);
            Host.Frame();
            if (frame % 50 != 0) continue;
            Console.WriteLine("[{0,3:F0}s] {1}{2}", frame * Host.FrameStep, Demo.State(), repeats > 0 ? " (" + repeats + " repeated log lines)" : "");
            shown.Clear();
            repeats = 0;
        }
        return 0;
    }
}
