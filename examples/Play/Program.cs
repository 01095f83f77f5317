/*
 * Runs the game from the launch scene with saves in the --save folder (default "save", made
 * absolute). It then reads one command per line from standard input until end of input or "quit",
 * mapping each command to a Host or PlayerLoop call.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: plays the game as Unity's player would, from the launch scene, with frames of
/// 1/60 s and commands from standard input (see README).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string save = "save";
        // Only a --save followed by a value counts; the last one wins.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--save")
            {
                save = args[i + 1];
            }
        }
        Host.Boot(System.IO.Path.GetFullPath(save), true);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Extra spaces are dropped, so "tap  10 20" gives three words.
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
            {
                continue;
            }
            switch (w[0])
            {
                // Missing arguments index past w and throw, as do numbers that F cannot parse.
                case "wait": Host.Run(F(w[1])); break;
                case "tap": Host.Tap(F(w[1]), F(w[2])); break;
                case "drag": Host.Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4])); break;
                case "click":
                    // A third word picks the index-th match; without it Click presses the last.
                    if (!Host.Click(w[1], w.Length > 2 ? int.Parse(w[2]) : -1))
                    {
                        Console.WriteLine("no active button " + w[1]);
                    }
                    break;
                case "pause": PlayerLoop.Pause(true); break;
                case "resume": PlayerLoop.Pause(false); break;
                case "show": Console.Write(Host.Show()); break;
                case "quit": PlayerLoop.Quit(); return;
                default: Console.WriteLine("unknown command " + w[0]); break;
            }
        }
        // End of input also quits.
        PlayerLoop.Quit();
    }

    static float F(string s)
    {
        return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
    }
}
