using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stand-in's world is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: each Start is a new run of the program, as the example starts it.
/// </summary>
static class Run
{
	const float FRAME = 1f / 60f;
	public static StringWriter output;
	public static string dataPath;

	public static void Start(string data = null)
	{
		Engine.Reset();
		dataPath = data ?? Directory.CreateTempSubdirectory().FullName;
		Engine.SetDataPath(dataPath);
		Settings.Load();
		output = new StringWriter();
		Console.SetOut(output);
		Engine.RegisterLevel("menuscene", () => new GameObject("Game").AddComponent<Game>());
		Application.LoadLevel("menuscene");
		Wait(1f);
	}

	public static void Wait(float seconds)
	{
		for (int frames = (int)Math.Round(seconds / FRAME); frames > 0; frames--) Engine.Frame(FRAME);
	}

	public static void Click(float x, float y)
	{
		Engine.SetMouse(x, y, true);
		Engine.Frame(FRAME);
		Engine.SetMouse(x, y, false);
		Engine.Frame(FRAME);
	}

	public static void Key(KeyCode key)
	{
		Engine.SetKey(key, true);
		Engine.Frame(FRAME);
		Engine.SetKey(key, false);
		Engine.Frame(FRAME);
	}

	/// <summary>
	/// The middle of the click box of the first visible thing whose line holds what.
	/// </summary>
	public static Vector2 Middle(string what)
	{
		int[] box = Regex.Match(Line(what), @"box \((-?\d+), (-?\d+)\)-\((-?\d+), (-?\d+)\)").Groups.Values.Skip(1).Select(g => int.Parse(g.Value)).ToArray();
		return new Vector2((box[0] + box[2]) / 2f, (box[1] + box[3]) / 2f);
	}

	public static void Click(string what)
	{
		Vector2 middle = Middle(what);
		Click(middle.x, middle.y);
	}

	public static string Line(string what) { return Engine.Listing().Split('\n').FirstOrDefault(l => l.Contains(what)); }

	public static bool Shows(string what) { return Line(what) != null; }

	public static float Alpha(string what) { return float.Parse(Regex.Match(Line(what), @"alpha ([\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture); }

	public static void PlayLevel()
	{
		Click("\"start\"");
		Wait(0.6f);
		Click("level_0");
		Wait(2.1f);
	}
}
