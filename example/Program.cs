using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game on the engine stand-in and plays it from typed commands, one a line: a key name
/// (t, g, y, h, up, down, left, right, f1 ... f10) for one frame; wait SECONDS; click TEXT, a GUI
/// button; tap X Y, a touch at that screen point. The picture of the last frame follows each.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Levels.Start();
		Engine.Frame();
		Console.Write(Engine.Picture());
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			if (words[0].Length == 0) continue;
			string rest = words.Length > 1 ? words[1].Trim() : "";
			if (words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Wait(seconds);
			else if (words[0] == "click") { Engine.Click(rest); Engine.Frame(); }
			else if (words[0] == "tap" && TryPoint(rest, out float x, out float y)) { Engine.Tap(x, y, Tap); Engine.Wait(Tap + 2 * Engine.Step); }
			else if (words.Length == 1) { Engine.Key(words[0]); Engine.Frame(); }
			else { Console.Error.WriteLine("unknown command: " + line); continue; }
			Console.WriteLine("> " + line.Trim());
			Console.Write(Engine.Picture());
		}
	}

	/// <summary>How long a tap holds its finger down: under TapControlBox's 0.25 s, so it acts once.</summary>
	const float Tap = 0.1f;

	static bool TryPoint(string text, out float x, out float y)
	{
		string[] parts = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		y = 0;
		return float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && parts.Length == 2
			&& float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
	}
}
