/*
 * Calls directly the methods that the phone's side calls into the game, and checks the lanes,
 * time, music and screens that they change.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The calls that the phone's side makes into the game.</summary>
public class PublicCallTests
{
	[Fact]
	public void ChangeLineMovesAZombieToAnotherLane()
	{
		Play.StartGame();
		int lane = Play.WaitForZombie();
		GameObject go = (GameObject)Play.LaneLists[lane][0];
		Zombie zombie = go.GetComponent<Zombie>();
		Player.Step();
		// ZombieAtLine counts from 1, so ChangeLine repeats until the zombie leaves lane + 1; it
		// then sits only in its new list, at that lane's x.
		while (zombie.ZombieAtLine == lane + 1)
			zombie.ChangeLine();

		int moved = zombie.ZombieAtLine - 1;
		Assert.Empty(Play.LaneLists[lane]);
		Assert.Same(go, Play.LaneLists[moved].Cast<GameObject>().Single());
		Assert.Equal(new[] { -5.5f, 0f, 5.5f }[moved], go.transform.position.x);
	}

	[Fact]
	public void SetSoundAndResetGameDecideTheMusicAndRestoreTime()
	{
		Play.StartGame();
		Time.timeScale = 0f;
		int mark = Play.Mark;
		Play.Game.SetSound("false");
		// With sound off ResetGame prints nothing yet restores timeScale; with sound on and
		// "false" it stops the item music and plays the main music.
		Play.Game.ResetGame("true");
		Assert.Empty(Play.Since(mark));
		Assert.Equal(1f, Time.timeScale);

		Play.Game.SetSound("true");
		Play.Game.ResetGame("false");
		Assert.Equal(new[] { "sound BgSpecialItem: stop", "sound BgMusic: play" }, Play.Since(mark));
	}

	[Fact]
	public void SetAnimationPlaysTheStickMansClip()
	{
		Play.StartGame();
		StickManBehavior.ShareInstance.SetAnimation(3);
		Player.Step();
		Assert.True(Play.Shows("Object StickMan active (0,0,-100) playing die"));
	}

	[Fact]
	public void TheSceneManagerCallsChangeScreensAndTellTheSound()
	{
		Play.Boot();
		Play.Tap(Play.SoundSwitch);
		Assert.True(kSceneManager.getCurrentSoundOn());
		Play.Tap(Play.PlayButton);

		// The result and top screens follow from these static calls after one step each.
		kSceneManager.CallChangeResultScene(9);
		Player.Step();
		Assert.True(Play.Shows("Label (160,380,400,60) \"9 pt\""));
		Assert.True(Play.Game == null);
		kSceneManager.CallChangeTopScene();
		Player.Step();
		Assert.True(Play.Shows("Button (580,40,100,100) \"sound_on\""));
	}
}
