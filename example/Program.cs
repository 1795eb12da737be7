/*
 * Runs the game as a console loop: it opens the prefs file beside the program, registers the
 * scenes, loads Main and prints its screen, then reads commands from standard input until it ends,
 * printing the screen after each one that runs.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the game on the stand-in engine: starts at "Main", reads one command a line (click NAME,
/// hold SECONDS [NAME], wait SECONDS) and prints the screen after each.
/// </summary>
public static class Program {
    public static void Main() {
        PlayerPrefs.Open(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        Scenes.Register();
        Engine.Load("Main");
        Console.Write(Display.Screen());
        string line;
        while ((line = Console.ReadLine()) != null) {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) {
                continue;
            }
            Console.WriteLine("> " + line);
            try {
                if (words[0] == "click") {
                    if (!Engine.Click(words[1])) {
                        Console.WriteLine("no active button or toggle named " + words[1]);
                    }
                } else if (words[0] == "hold") {
                    // The name is optional; without it null is passed.
                    Engine.Hold(float.Parse(words[1], CultureInfo.InvariantCulture), words.Length > 2 ? words[2] : null);
                } else if (words[0] == "wait") {
                    Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                } else {
                    // An unknown command prints the usage and, like a failed one, no screen.
                    Console.WriteLine("commands: click NAME, hold SECONDS [NAME], wait SECONDS");
                    continue;
                }
            } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
                Console.WriteLine(e.Message);
                continue;
            }
            Console.Write(Display.Screen());
        }
    }
}
