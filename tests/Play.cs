/*
 * Base for every test class: the constructor registers scenes, resets the engine and the static
 * fields scene scripts share, then redirects Console output into the buffer that Printed reads.
 * Run hands each line to Commands.Run in order. Parallel runs are disabled because all of this
 * state is process-wide.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from fresh prefs and engine state with the player's scenes, its printed lines
/// captured; a script exception anywhere fails it.
/// </summary>
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Scenes.Register();
		Engine.Reset();
		Store_Manager.plane_number = 0;
		Menu_Manager.isPlay = false;
		Game_Manager.index = 10;
		HeliController.startMove = true;
		HeliController.tiltControl = HeliController.gearShow = false;
		Console.SetOut(output);
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	protected const string P0 = "Game_Manager.Player_Collection[0]";

	protected static void Level(int levels, string scene = "Level1 new")
	{
		PlayerPrefs.SetInt("levels", levels);
		Run("load " + scene);
	}

	protected static GameObject Obj(string name) { return Engine.Find(name); }
	protected static bool On(string name) { return Obj(name).activeSelf; }
	protected static T Get<T>(string name) { return Engine.Find(name).GetComponent<T>(); }
	protected string Printed { get { return output.ToString(); } }

	public void Dispose()
	{
		Console.SetOut(console);
		// The console is restored first, so a failing check here does not leave output redirected.
		Assert.Equal(0, Engine.errors);
	}
}
