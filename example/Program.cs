using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part: sets the screen (720x1280 unless WIDTHxHEIGHT is given) and the platform,
/// loads scene 0, then plays the commands read from standard input, one a line: wait SECONDS, tap X Y,
/// hold X Y SECONDS, key escape, show. "#" starts a comment. A tap, hold or key ends one frame
/// after the release, so that show sees what it did.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int width = 720, height = 1280;
		if (args.Length > 0)
		{
			string[] size = args[0].Split('x');
			width = int.Parse(size[0]);
			height = int.Parse(size[1]);
		}
		Start(width, height);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			int comment = line.IndexOf('#');
			string[] words = (comment >= 0 ? line.Substring(0, comment) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			switch (words[0])
			{
				case "wait":
					Player.Wait(Number(words[1]));
					break;
				case "tap":
					Tap(Number(words[1]), Number(words[2]));
					break;
				case "hold":
					Hold(Number(words[1]), Number(words[2]), Number(words[3]));
					break;
				case "key":
					Key();
					break;
				case "show":
					Console.WriteLine("-- screen --");
					foreach (string drawn in Player.ReadScreen())
						Console.WriteLine(drawn);
					break;
				default:
					Console.Error.WriteLine("unknown command: " + line);
					break;
			}
		}
	}

	// The screen, the platform, the scenes, then scene 0: the tests start the same way.
	public static void Start(int width, int height)
	{
		Player.SetScreen(width, height);
		Player.SetPlatform(RuntimePlatform.Android);
		Scenes.Register();
		Player.LoadLevel(0);
	}

	public static void Tap(float x, float y)
	{
		Hold(x, y, 0f);
	}

	public static void Hold(float x, float y, float seconds)
	{
		Player.Press(x, y);
		Player.Step();
		Player.Wait(seconds);
		Player.Release();
		Player.Step();
		Player.Step();
	}

	public static void Key()
	{
		Player.PressKey(KeyCode.Escape);
		Player.Step();
		Player.Step();
	}

	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
