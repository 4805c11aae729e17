// The start: does the Unity player's part. It registers the scenes, loads Cover, taps the Cover
// handler named by each argument (as its button would), and runs frames until the scene settles.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Application.LoadLevel("Cover");
        Host.Frame();
        foreach (string handler in args)
        {
            GameObject cover = GameObject.Find("Cover");
            if (cover == null)
            {
                Console.WriteLine("No Cover in scene " + Application.loadedLevelName + " to tap " + handler);
                continue;
            }
            Console.WriteLine("Tap: " + handler);
            cover.SendMessage(handler);
            Settle();
        }
        if (args.Length == 0)
        {
            Host.Run(3);
        }
        Console.WriteLine("Scene: " + Application.loadedLevelName);
    }

    // Runs frames until the scene has not changed for three seconds (twenty at the most).
    static void Settle()
    {
        string scene = Application.loadedLevelName;
        float still = 0;
        for (float t = 0; t < 20 && still < 3; t += 1 / 30f)
        {
            Host.Frame();
            still = scene == Application.loadedLevelName ? still + 1 / 30f : 0;
            scene = Application.loadedLevelName;
        }
    }
}
