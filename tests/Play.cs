using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as a player does: each test starts afresh in its own data folder, types lines
/// and reads the printed screen.
/// </summary>
public abstract class Play
{
	protected string screen;
	protected readonly string data = Directory.CreateTempSubdirectory().FullName;

	protected Play()
	{
		Application.persistentDataPath = data;
		UnityAdsScript.ResetGameoverCounter();
		Program.Scenes();
	}

	protected static gameControlScript control => gameControlScript.control;

	protected static int[] Row(int slot) => control.monsterArray[slot];

	/// <summary>Sets a monster row's HP, attack, defense and speed.</summary>
	protected static void Set(int slot, int hp, int att, int def, int sp) => (Row(slot)[2], Row(slot)[4], Row(slot)[5], Row(slot)[6]) = (hp, att, def, sp);

	protected static T Find<T>() => GameObject.all.Where(g => !g.destroyed).SelectMany(g => g.components).OfType<T>().Single();

	protected string Open(string scene) => screen = Application.Open(scene);

	protected string Type(string line) => screen = Application.Step(line);

	protected int Count(string text) => screen.Split(text).Length - 1;

	/// <summary>Clicks the first button on the screen whose caption starts with the text.</summary>
	protected string Click(string caption)
	{
		var button = screen.Split('\n').FirstOrDefault(l => l.StartsWith("[") && l.Substring(l.IndexOf(' ') + 1).StartsWith(caption));
		Assert.True(button != null, "no button " + caption + " on\n" + screen);
		return Type(button.Substring(1, button.IndexOf(']') - 1));
	}

	/// <summary>Title, a class, Start and a difficulty: the battle screen.</summary>
	protected battleGUIScript Battle(string image = "<warriorImage>", string difficulty = "Easy")
	{
		Open("title");
		Click(image);
		Click("Start");
		Click(difficulty);
		return monsterSpawnScript.monsterSpawn.battleGUI;
	}

	protected string Die()
	{
		control.pHP = 0;
		return Type("");
	}

	/// <summary>Runs the action and returns what it printed to the console.</summary>
	protected static string Console(Action action)
	{
		var output = new StringWriter();
		var was = System.Console.Out;
		System.Console.SetOut(output);
		try { action(); } finally { System.Console.SetOut(was); }
		return output.ToString();
	}
}
