using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the scene named by the first argument (MainMenu by default), then
/// runs the commands on standard input until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.LoadScene(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Commands.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }
}
