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
		Player.SetScreen(width, height);
		Player.SetPlatform(RuntimePlatform.Android);
		Scenes.Register();
		Player.LoadLevel(0);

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
					Player.Press(Number(words[1]), Number(words[2]));
					Player.Step();
					Player.Release();
					Player.Step();
					Player.Step();
					break;
				case "hold":
					Player.Press(Number(words[1]), Number(words[2]));
					Player.Step();
					Player.Wait(Number(words[3]));
					Player.Release();
					Player.Step();
					Player.Step();
					break;
				case "key":
					Player.PressKey(KeyCode.Escape);
					Player.Step();
					Player.Step();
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

	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
