using System;
using UnityEngine;

/// <summary>
/// Starts level 0 (or the level given as the first argument) and reads commands from standard
/// input until it ends, which quits the way the phone's exit does.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Levels.Register();
		Host.Launch(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Commands.Run(line);
		Application.Quit();
		return 0;
	}
}
