/*
 * Starts the game at the size given by the first two arguments (default 1280x800), runs one frame
 * and prints what it drew. It then echoes and executes each input line until input ends or a level
 * load is requested.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // Both arguments are needed; with only one, both defaults apply.
        int width = args.Length >= 2 ? int.Parse(args[0]) : 1280;
        int height = args.Length >= 2 ? int.Parse(args[1]) : 800;
        Host.load(width, height);
        Host.frame();
        Console.Write(Host.screen() + Host.news());
        string line;
        while (Application.requestedLevel < 0 && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(Host.execute(line));
        }
    }
}
