// The host that plays the engine's part: it loads "menuscene" and runs frames of 1/60 s while it
// reads commands from standard input, one a line: wait S, click X Y, key NAME, resize W H, screen.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

static class Program
{
	const float FRAME = 1f / 60f;

	static void Main(string[] args)
	{
		Engine.SetScreen(args.Length > 1 ? int.Parse(args[0]) : 1280, args.Length > 1 ? int.Parse(args[1]) : 720);
		string data = Path.Combine(Environment.CurrentDirectory, "data");
		Directory.CreateDirectory(data);
		Engine.SetDataPath(data);
		Engine.RegisterLevel("menuscene", () => new GameObject("Game").AddComponent<Game>());
		Application.LoadLevel("menuscene");
		Engine.Frame(FRAME);
		for (string line; !Engine.quitCalled && (line = Console.ReadLine()) != null; )
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			Console.WriteLine("> " + line);
			switch (word[0])
			{
				case "wait":
					for (int frames = (int)Math.Round(Number(word[1]) / FRAME); frames > 0 && !Engine.quitCalled; frames--) Engine.Frame(FRAME);
					break;
				case "click":
					Engine.SetMouse(Number(word[1]), Number(word[2]), true);
					Engine.Frame(FRAME);
					Engine.SetMouse(Number(word[1]), Number(word[2]), false);
					Engine.Frame(FRAME);
					break;
				case "key":
					KeyCode key = Enum.Parse<KeyCode>(word[1]);
					Engine.SetKey(key, true);
					Engine.Frame(FRAME);
					Engine.SetKey(key, false);
					Engine.Frame(FRAME);
					break;
				case "resize":
					Engine.SetScreen((int)Number(word[1]), (int)Number(word[2]));
					Engine.Frame(FRAME);
					break;
				case "screen":
					Console.Write(Engine.Listing());
					break;
				default:
					Console.WriteLine("commands: wait S, click X Y, key NAME, resize W H, screen");
					break;
			}
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
