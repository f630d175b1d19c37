using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a player would, started, tapped and keyed by the example's own code, then
/// reads the screen, the sounds and the plugin's calls. Coordinates are for 720x1280.
/// </summary>
public static class Play
{
	public static readonly (float x, float y) SoundSwitch = (630, 90), PlayButton = (360, 580), ManualButton = (360, 730);
	public static readonly (float x, float y) Pause = (52, 162), PauseManual = (186, 652), Resume = (370, 652), PauseTop = (544, 652);
	public static readonly (float x, float y) Reload = (607, 1077), Replay = (360, 660);
	public static readonly (float x, float y)[] Lanes = { (129, 1207), (360, 1207), (591, 1207) };

	public static void Boot(int width = 720, int height = 1280)
	{
		Player.Reset();
		Program.Start(width, height);
		Player.Step();
	}

	public static void StartGame(bool sound = false)
	{
		Boot();
		if (sound)
			Tap(SoundSwitch);
		Tap(PlayButton);
	}

	public static void Tap((float x, float y) point) => Program.Tap(point.x, point.y);

	public static void Key() => Program.Key();

	public static List<string> Screen => Player.ReadScreen();

	public static bool Shows(string line) => Screen.Any(l => l.StartsWith(line));

	// Output printed since the mark, so that a check sees only what one action did.
	public static int Mark => Player.Output.Count;

	public static List<string> Since(int mark) => Player.Output.Skip(mark).ToList();

	public static string Plugin(string call) => "plugin com.syrovik.kadvmanager.kAdvController." + call;

	public static GameController Game => GameController.ShareInstance;

	public static ArrayList[] LaneLists
	{
		get
		{
			ManagerZombie manager = ManagerZombie.ShareInstance;
			return new[] { manager.ZombieAtLeft, manager.ZombieAtCenter, manager.ZombieAtRight };
		}
	}

	public static GameObject Object(string name) => (GameObject)UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).FirstOrDefault(o => o.name == name);

	// Steps until some lane holds exactly one object that fits, and gives that lane (0 left, 1 center, 2 right).
	public static int WaitForAlone(Func<GameObject, bool> fits, float seconds = 7f)
	{
		for (int frame = 0; frame < seconds * 60; frame++)
		{
			Player.Step();
			for (int lane = 0; lane < 3; lane++)
			{
				if (LaneLists[lane].Count == 1 && fits((GameObject)LaneLists[lane][0]))
					return lane;
			}
		}
		throw new InvalidOperationException("no such lane");
	}

	public static int WaitForZombie() => WaitForAlone(go => go.tag != "SpecialItem");

	// Keeps zombies off the player: shoots the lane whose nearest zombie comes within 45 units,
	// reloads an empty gun, and leaves the special item alone. Stops early if the test asks.
	public static void Defend(float seconds, Func<bool> until = null)
	{
		for (int frames = (int)Math.Round(seconds * 60); frames > 0 && (until == null || !until()); frames--)
		{
			int lane = Enumerable.Range(0, 3).FirstOrDefault(l => Threat(LaneLists[l]), -1);
			if (Gun.ShareInstance.NumOfBullet == 0 || lane >= 0)
			{
				Tap(Gun.ShareInstance.NumOfBullet == 0 ? Reload : Lanes[lane]);
				frames -= 2;
			}
			else
			{
				Player.Step();
			}
		}
	}

	private static bool Threat(ArrayList lane)
	{
		GameObject nearest = lane.Cast<GameObject>().OrderBy(go => go.transform.position.z).FirstOrDefault();
		return nearest != null && nearest.tag != "SpecialItem" && nearest.transform.position.z < -55f;
	}
}
