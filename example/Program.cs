using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part: loads scene 0, runs frames of 1/60 s and turns the commands read
/// from standard input into time, clicks, keys and axes.
/// </summary>
public static class Program
{
	const float Step = 1f / 60f;

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	public static void Main()
	{
		Host.Output = Console.WriteLine;
		Host.Start(Scenes.Build, 0);
		Host.Frame(Step);
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try
			{
				switch (words[0])
				{
				case "wait": Host.Run(Number(words[1]), Step); break;
				case "click": Host.Click(Number(words[1]), Number(words[2])); Host.Frame(Step); break;
				case "drag": Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4])); break;
				case "key": Host.Press(Key(words[1])); Host.Frame(Step); break;
				case "hold": Host.Hold(Key(words[1])); Host.Frame(Step); break;
				case "release": Host.Release(Key(words[1])); Host.Frame(Step); break;
				case "axis": Host.SetAxis(string.Join(" ", words[1..^1]), Number(words[^1])); break;
				case "screen":
					foreach (Host.Drawn d in Host.LastGUI) Console.WriteLine("  " + d);
					foreach (string seen in Host.Seen()) Console.WriteLine("  sees " + seen);
					break;
				case "quit": return;
				default: Console.WriteLine("Unknown command: " + words[0]); break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("Bad command: " + line);
			}
		}
	}

	/// <summary>
	/// Holds the mouse from one point to the other, one frame for each hundredth of the screen's
	/// width that it covers (at least one), as a finger moving at a steady speed, then lets it go.
	/// </summary>
	public static void Drag(float x1, float y1, float x2, float y2)
	{
		float pixels = new Vector2((x2 - x1) * Screen.width, (y2 - y1) * Screen.height).magnitude;
		int frames = Math.Max(1, (int)Math.Round(pixels / (Screen.width / 100f)));
		for (int i = 0; i <= frames; i++)
		{
			Host.MoveMouse(x1 + (x2 - x1) * i / frames, y1 + (y2 - y1) * i / frames, true);
			Host.Frame(Step);
		}
		Host.MoveMouse(x2, y2, false);
		Host.Frame(Step);
	}

	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }
}
