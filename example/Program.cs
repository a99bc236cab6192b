using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the scene named by the first argument (MainMenu by default), then
/// runs the commands on standard input until the input ends or the game quits. An optional second
/// argument names a file that keeps the saved values between runs, one "key type value" a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string saved = args.Length > 1 ? args[1] : null;
        if (saved != null && File.Exists(saved))
        {
            foreach (string[] f in File.ReadAllLines(saved).Select(l => l.Split('\t', 3)))
            {
                Engine.Prefs[f[0]] = f[1] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture)
                    : f[1] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : f[2];
            }
        }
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
        if (saved != null)
        {
            File.WriteAllLines(saved, Engine.Prefs.Select(p => p.Key + "\t"
                + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t"
                + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }
}
