using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game through the start, as a player types it, and keeps what it printed.</summary>
public class Play
{
	public readonly string Save = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
	public string Output = "";

	/// <summary>A launch with the save folder of this play, then the commands.</summary>
	public Play Launch(params string[] commands)
	{
		Capture(() => Player.Begin(Save));
		return Do(commands);
	}

	public Play Do(params string[] commands)
	{
		foreach (string c in commands) Capture(() => Player.Run(c));
		return this;
	}

	/// <summary>A first launch, on to the dress-up with character 2.</summary>
	public Play ToDressup()
	{
		return Launch("wait 5.5", "send MainMenu OnPlay", "wait 0.5", "send CharacterSelection char2", "wait 2", "send SceneSelection dressup", "wait 1.2");
	}

	public void Capture(Action a)
	{
		TextWriter old = Console.Out;
		StringWriter sw = new StringWriter();
		Console.SetOut(sw);
		try { a(); } finally { Console.SetOut(old); }
		Output += sw.ToString();
	}

	public string Show(string name) { return Player.Show(name); }
	public float Alpha(string name) { return float.Parse(System.Text.RegularExpressions.Regex.Match(Show(name), "alpha (-?[0-9.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture); }
	/// <summary>The level that was loaded last.</summary>
	public string Level() { return Since("level ").Split('\n')[0].Trim(); }
	public string Pref(string key) { return File.ReadAllLines(Path.Combine(Save, "PlayerPrefs.txt")).FirstOrDefault(l => l.StartsWith(key + "="))?.Substring(key.Length + 1); }
	public string Since(string marker) { int i = Output.LastIndexOf(marker); return i < 0 ? "" : Output.Substring(i); }
	public void Clear() { Output = ""; }
	public void NoException() { Assert.Equal(0, Engine.Exceptions); Assert.DoesNotContain("exception:", Output); }
}
