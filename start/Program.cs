using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: builds the scene, shows the loading screen and plays the game from typed commands.
/// The first argument, if any, is the launch parameter (PushGift, PushGiftAll:N).
/// </summary>
public static class Program
{
    private const string Help = "commands: wait SECONDS | click PATH | print | quit";

    public static void Main(string[] args)
    {
        Scene.Build(args.Length > 0 ? args[0] : "");
        Console.WriteLine(Help);
        Console.Write(Scene.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            try
            {
                if (words[0] == "wait" && words.Length == 2)
                    Engine.Advance(double.Parse(words[1], CultureInfo.InvariantCulture));
                else if (words[0] == "click" && words.Length == 2)
                    Console.WriteLine(Scene.Click(words[1]) ? "clicked" : "nothing to click at " + words[1]);
                else if (words[0] == "print")
                    Console.Write(Scene.Screen());
                else if (words[0] == "quit")
                    return;
                else
                    Console.WriteLine(Help);
            }
            catch (Exception e)
            {
                // As Unity's player does, a script's exception is logged and the game goes on.
                Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
