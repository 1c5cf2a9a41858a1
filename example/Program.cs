using System;
using UnityEngine;

/// <summary>
/// The start: loads the scene "SmallTown", then runs the commands typed on standard input until
/// the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel(0);
        Engine.Frame(0);
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            Commands.Run(line);
        }
    }
}
