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
		Program.Scenes();
	}

	protected static gameControlScript control => gameControlScript.control;

	protected string Open(string scene) => screen = Application.Open(scene);

	protected string Type(string line) => screen = Application.Step(line);

	/// <summary>Clicks the first button on the screen whose caption starts with the text.</summary>
	protected string Click(string caption, int nth = 0)
	{
		var buttons = screen.Split('\n').Where(l => l.StartsWith("[") && l.Substring(l.IndexOf(' ') + 1).StartsWith(caption)).ToList();
		Assert.True(buttons.Count > nth, "no button " + caption + " on\n" + screen);
		return Type(buttons[nth].Substring(1, buttons[nth].IndexOf(']') - 1));
	}
}
