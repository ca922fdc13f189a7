// The start: launches the game over a PlayerPrefs file (a second run with the same file is a second
// launch) and runs it from the commands typed on standard input, one a line, printing the status
// line after each, until the input ends or the game quits.
using System;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		Scene scene = Scene.Launch(args.Length > 0 ? args[0] : "playerprefs.txt");
		Console.WriteLine(scene.Status());
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine(scene.Run(line));
		}
	}
}
