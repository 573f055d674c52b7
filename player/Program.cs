/*
 * Loads prefs, registers scenes, opens the scene named by the first argument or else Splash, runs
 * typed lines until input ends or a bare quit, then saves prefs.
 */
using System;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		PlayerPrefs.file = "playerprefs.txt";
		PlayerPrefs.Load();
		Scenes.Register();
		Commands.Run("load " + (args.Length > 0 ? args[0] : Scenes.Names[0]));
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Commands.Run(line);
		PlayerPrefs.Save();
	}
}
