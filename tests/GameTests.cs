/*
 * Plays the game scene as a player would and checks the result on screen, in the sound lines, in
 * the lane lists and in the game's singletons. Each test boots afresh through Play, then runs
 * frames with Player.Step, Player.Wait or taps. Play.Mark and Play.Since limit a check to what a
 * single action printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game scene as a player plays it.</summary>
public class GameTests
{
	/// <summary>
	/// X of the left, center and right lanes, in the order of Play.LaneLists, so LaneX[lane] is
	/// where that lane's zombie stands.
	/// </summary>
	private static readonly float[] LaneX = { -5.5f, 0f, 5.5f };

	/// <summary>
	/// Right after WaitForZombie or WaitForAlone this is the lane's only object, since those return
	/// only when a lane holds exactly one.
	/// </summary>
	private static GameObject First(int lane) => (GameObject)Play.LaneLists[lane][0];

	[Fact]
	public void ZombiesSpawnInALaneAndWalkTowardThePlayer()
	{
		Play.StartGame();
		int lane = Play.WaitForZombie();
		GameObject zombie = First(lane);
		Assert.Equal("ZombieNormal(Clone)", zombie.name);
		Assert.Equal(LaneX[lane], zombie.transform.position.x);

		// One more second brings the zombie to z -14; the screen prints positions as (x,0,z), e.g.
		// (-5.5,0,-14) in the left lane.
		Player.Wait(1f);
		Assert.Equal(-14f, zombie.transform.position.z, 2);
		Assert.True(Play.Shows("Object ZombieNormal(Clone) active (" + LaneX[lane] + ",0,-14) playing walk"));
	}

	[Fact]
	public void ShootingALaneSpendsABulletAndKillsItsNearestZombie()
	{
		// Tapping the sound switch first makes the sound lines checked below appear.
		Play.StartGame(sound: true);
		int lane = Play.WaitForZombie();
		GameObject zombie = First(lane);
		// The zombie walks half a second before its position is kept as the aim point.
		Player.Wait(0.5f);
		Vector3 target = zombie.transform.position;
		int mark = Play.Mark;
		Play.Tap(Play.Lanes[lane]);

		// The gun starts with 30, and the icons count down from Bullet30, which the first shot
		// hides.
		Assert.Equal(29, Gun.ShareInstance.NumOfBullet);
		Assert.True(Play.Shows("Object Bullet30 inactive"));
		Assert.True(Play.Shows("Object MuzzleFlash active"));
		Assert.Contains("sound NormalShot: one shot", Play.Since(mark));
		Assert.EndsWith("playing shot", Play.Screen.Single(l => l.StartsWith("Object StickMan active (0,0,-100) turned (0,")));
		// The stick man stands at (0,0,-100), so its yaw is atan2(x, z + 100) in degrees; a target
		// at x 5.5, z -50 gives about 6.3.
		Assert.Equal(Math.Atan2(target.x, target.z + 100) * 180 / Math.PI, StickManBehavior.ShareInstance.transform.localEulerAngles.y, 1);
		// The zombie leaves its lane list at once but stays on screen playing its die clip.
		Assert.Empty(Play.LaneLists[lane]);
		Assert.Equal(1, Play.Game.Score);
		Assert.True(Play.Shows("Text \"Score : 1\""));
		Assert.True(Play.Shows("Object ZombieNormal(Clone) active") && Play.Screen.Last(l => l.Contains("ZombieNormal")).EndsWith("playing die"));

		Player.Wait(1f);
		Assert.True(zombie == null);
		Assert.False(Play.Shows("Object MuzzleFlash active"));
	}

	[Fact]
	public void TheBigSlowZombieTakesThreeHitsAndScoresOnce()
	{
		Play.StartGame();
		// A score of 20 lets the big slow kind spawn.
		Play.Game.Score = 20;
		int lane = Play.WaitForAlone(go => go.name == "ZombieBigAndSlow(Clone)");
		GameObject big = First(lane);

		// The first two hits only play hit1 and hit2; it keeps its lane place and the score stays
		// 20.
		Play.Tap(Play.Lanes[lane]);
		Assert.Same(big, First(lane));
		Assert.EndsWith("playing hit1", Play.Screen.Single(l => l.StartsWith("Object ZombieBigAndSlow")));
		Play.Tap(Play.Lanes[lane]);
		Assert.Same(big, First(lane));
		Assert.EndsWith("playing hit2", Play.Screen.Single(l => l.StartsWith("Object ZombieBigAndSlow")));
		Assert.Equal(20, Play.Game.Score);

		// The third hit removes it and scores one point, not three.
		Play.Tap(Play.Lanes[lane]);
		Assert.DoesNotContain(big, Play.LaneLists[lane].Cast<GameObject>());
		Assert.Equal(21, Play.Game.Score);
		Assert.EndsWith("playing die", Play.Screen.Single(l => l.StartsWith("Object ZombieBigAndSlow")));
		Player.Wait(1.5f);
		Assert.True(big == null);
	}

	[Fact]
	public void TheLastBulletHitsThenAnEmptyGunOnlyClicksUntilReload()
	{
		Play.StartGame(sound: true);
		// These shots leave one bullet; the score of 1 after the next kill shows they hit nothing.
		for (int i = 0; i < 29; i++)
			Play.Tap(Play.Lanes[0]);
		Assert.Equal(1, Gun.ShareInstance.NumOfBullet);

		int lane = Play.WaitForZombie();
		Play.Tap(Play.Lanes[lane]);
		Assert.Equal(1, Play.Game.Score);
		Assert.Equal(0, Gun.ShareInstance.NumOfBullet);
		Assert.True(Play.Shows("Object Bullet1 inactive"));

		lane = Play.WaitForZombie();
		int mark = Play.Mark;
		// With the gun empty a tap only plays OutOfBullet: the zombie stays, the score stays 1,
		// the counter reads 0.
		Play.Tap(Play.Lanes[lane]);
		Assert.Contains("sound OutOfBullet: play", Play.Since(mark));
		Assert.DoesNotContain("sound NormalShot: one shot", Play.Since(mark));
		Assert.Single(Play.LaneLists[lane]);
		Assert.Equal(1, Play.Game.Score);
		Assert.True(Play.Shows("Text \"0\""));

		mark = Play.Mark;
		// Reload refills to 30 and shows every icon again; the zombie left standing is then
		// killed.
		Play.Tap(Play.Reload);
		Assert.Contains("sound Reload: play", Play.Since(mark));
		Assert.Equal(30, Gun.ShareInstance.NumOfBullet);
		Assert.DoesNotContain(Play.Screen, l => l.StartsWith("Object Bullet") && l.Contains("inactive"));
		Play.Tap(Play.Lanes[lane]);
		Assert.Equal(2, Play.Game.Score);
	}

	[Fact]
	public void TheMachineGunFiresWithoutBulletsForTenSeconds()
	{
		Play.StartGame(sound: true);
		// At 30 points the special item comes; six frames are enough to find its lane.
		Play.Game.Score = 30;
		int lane = Play.WaitForAlone(go => go.tag == "SpecialItem", 0.1f);
		int mark = Play.Mark;
		Play.Tap(Play.Lanes[lane]);

		Assert.True(Gun.ShareInstance.IsMachineGun);
		Assert.Empty(Play.LaneLists[lane]);
		// Lines naming the machine gun and the first line left are dropped; the rest must be the
		// item sound, the item music and the main music stopping, in that order.
		Assert.Equal(new[] { "sound GetSpecialItem: play", "sound BgSpecialItem: play", "sound BgMusic: stop" }, Play.Since(mark).Where(l => !l.Contains("MachineGun")).Skip(1));
		Assert.True(Play.Shows("Text \"MACHINE GUN!\""));
		Assert.True(Play.Shows("Object FlashLight active"));

		int bullets = Gun.ShareInstance.NumOfBullet, shots = 0;
		bool flashed = false;
		// The pointer is held on the center lane for one second; each time the muzzle flash turns
		// on counts as a shot, and six or seven shots spend no bullet.
		Player.Press(Play.Lanes[1].x, Play.Lanes[1].y);
		for (int frame = 0; frame < 60; frame++)
		{
			Player.Step();
			shots += Gun.ShareInstance.muzzleFlash.activeSelf && !flashed ? 1 : 0;
			flashed = Gun.ShareInstance.muzzleFlash.activeSelf;
		}
		Player.Release();
		Player.Step();
		Assert.InRange(shots, 6, 7);
		Assert.Equal(bullets, Gun.ShareInstance.NumOfBullet);

		mark = Play.Mark;
		// After the held second and 8.6 seconds of defending the machine gun is still on; half a
		// second later it is off, with the main music back.
		Play.Defend(8.6f);
		Assert.True(Gun.ShareInstance.IsMachineGun);
		Play.Defend(0.5f);
		Assert.False(Gun.ShareInstance.IsMachineGun);
		Assert.Contains("sound BgMusic: play", Play.Since(mark));
		Assert.False(Play.Shows("Text \"MACHINE GUN!\""));
	}

	[Fact]
	public void AZombieInReachBitesAndTheResultShowsTheScore()
	{
		Play.StartGame(sound: true);
		// The first zombie is shot so the final score is 1; frames then run, up to 15 seconds,
		// until the result Label shows.
		Play.Tap(Play.Lanes[Play.WaitForZombie()]);
		int mark = Play.Mark;
		HashSet<string> bites = new HashSet<string>();
		for (int frame = 0; frame < 15 * 60 && !Play.Shows("Label"); frame++)
		{
			Player.Step();
			// Cutting each line from " turned" drops name and position, so frames of the same
			// turned pose collapse into one entry.
			bites.UnionWith(Play.Screen.Where(l => l.EndsWith("playing bite")).Select(l => l.Substring(l.IndexOf(" turned"))));
		}

		// One zombie bites, turned to the player once.
		Assert.Single(bites);
		Assert.Equal(new[] { "sound BgGameOver: play", "sound BgGameOver: stop" }, Play.Since(mark).Where(l => l.Contains("BgGameOver")));
		Assert.Contains(Play.Plugin("kAdvManager_SendScore(currentActivity, 1)"), Play.Since(mark));
		Assert.True(Play.Shows("Label (160,380,400,60) \"1 pt\""));
		Assert.Equal(new[] { "Object kSceneManager active (0,0,0)", "Object kAdvManager active (0,0,0)" }, Play.Screen.Where(l => l.StartsWith("Object")));
	}

	[Fact]
	public void PassingTheKeptBestShowsTheNoticeOnceForThreeSeconds()
	{
		// A result of 1 first keeps 1 as the best, so the first kill after Replay only ties it and
		// shows no notice.
		Play.Boot();
		kSceneManager.CallChangeResultScene(1);
		Player.Step();
		Play.Tap(Play.Replay);
		Play.Tap(Play.Lanes[Play.WaitForZombie()]);
		Assert.False(Play.Shows("Text \"BEST SCORE!\""));

		// The second kill passes the best; the notice stays past 2.9 seconds and is gone by 3.1.
		Play.Tap(Play.Lanes[Play.WaitForZombie()]);
		Assert.True(Play.Shows("Text \"BEST SCORE!\""));
		Player.Wait(2.9f);
		Assert.True(Play.Shows("Text \"BEST SCORE!\""));
		Player.Wait(0.2f);
		Assert.False(Play.Shows("Text \"BEST SCORE!\""));

		Play.Tap(Play.Lanes[Play.WaitForZombie()]);
		Assert.Equal(3, Play.Game.Score);
		Assert.False(Play.Shows("Text \"BEST SCORE!\""));
	}

	[Fact]
	public void PauseStopsTimeAndMusicShowsTheManualResumesAndLeaves()
	{
		Play.StartGame(sound: true);
		GameObject zombie = First(Play.WaitForZombie());
		int mark = Play.Mark;
		Play.Tap(Play.Pause);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("sound BgMusic: stop", Play.Since(mark));
		Assert.True(Play.Shows("Box (99,488,522,303) \"\" style boxReload"));
		// During pause a waited second leaves the zombie where it was.
		float z = zombie.transform.position.z;
		Player.Wait(1f);
		Assert.Equal(z, zombie.transform.position.z);

		Play.Tap(Play.PauseManual);
		Assert.True(Play.Shows("DrawTexture (0,0,720,1280) \"manual_game_tall\""));
		// A tap on the manual goes back to the pause box.
		Play.Tap((360, 300));
		Assert.False(Play.Shows("DrawTexture"));
		Assert.True(Play.Shows("Box"));

		mark = Play.Mark;
		Play.Tap(Play.Resume);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("sound BgMusic: play", Play.Since(mark));
		Assert.True(zombie.transform.position.z < z);

		// Leaving from pause reaches the top screen and sets timeScale back to 1.
		Play.Tap(Play.Pause);
		Play.Tap(Play.PauseTop);
		Assert.True(Play.Shows("Button (210,520,300,120) \"btn_play\""));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Game == null);
	}

	[Fact]
	public void TheCameraButtonsTurnTheCameraByHalfADegree()
	{
		Play.StartGame();
		Transform camera = Play.Object("Main Camera").transform;
		// The left button turns the camera -0.5 degrees; two right taps bring it to +0.5.
		Play.Tap((50, 450));
		Assert.Equal(-0.5f, camera.localEulerAngles.y);
		Play.Tap((590, 450));
		Play.Tap((590, 450));
		Assert.Equal(0.5f, camera.localEulerAngles.y);
	}

	[Fact]
	public void TheCubeSpinsAndItsButtonsLeaveTheGame()
	{
		Play.StartGame();
		Transform cube = Play.Object("Cube").transform;
		float y = cube.localEulerAngles.y;
		// The cube turns 18 degrees a second.
		Player.Wait(1f);
		Assert.Equal(y + 18f, cube.localEulerAngles.y, 2);

		// The left cube button opens the result screen with 123 points, the right one the top
		// screen; both end the game.
		Play.Tap((70, 250));
		Assert.True(Play.Shows("Label (160,380,400,60) \"123 pt\""));
		Assert.True(Play.Game == null);

		Play.StartGame();
		Play.Tap((200, 250));
		Assert.True(Play.Shows("Button (210,520,300,120) \"btn_play\""));
		Assert.True(Play.Game == null);
	}
}
