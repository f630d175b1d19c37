/*
 * xUnit tests drive the top screen through the Play harness. Boot starts it at a screen size, Tap
 * and Key feed input, and Player.Wait and Step advance time. Screen and Shows read the drawn
 * calls, while Mark and Since collect the entries logged after a point, such as plugin calls and
 * sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The top screen, the sound switch, play, the manual, the plugin's screens, escape.</summary>
public class TopScreenTests
{
	/// <summary>
	/// Frames scale with the screen: 640x960 is 0.75 of 720x1280, so (210,520,300,120) becomes
	/// (157.5,390,225,90).
	/// </summary>
	[Theory]
	[InlineData(720, 1280, "(210,520,300,120)")]   // Android_HD_720 at its own size
	[InlineData(1080, 1920, "(315,780,450,180)")]  // Android_HD_720 scaled by 1.5
	[InlineData(640, 960, "(157.5,390,225,90)")]   // ratio 1.5: Android_HD_720, fitted by height
	[InlineData(540, 960, "(158,390,225,90)")]     // Android_HD_540
	[InlineData(480, 800, "(140,325,200,75)")]     // Android_3_5_480
	[InlineData(768, 1280, "(224,520,320,120)")]   // Android_3_5_768
	[InlineData(360, 480, "(105,195,150,45)")]     // Android_3_4_360
	[InlineData(768, 1024, "(224,416,320,96)")]    // Android_3_4_768
	public void StartDrawsTheTopLayoutOfTheDeviceType(int width, int height, string playFrame)
	{
		Play.Boot(width, height);

		// The layout's first drawn call is a texture, placed before any button.
		Assert.Equal("DrawTexture", Play.Screen[0].Split(' ')[0]);
		Assert.Contains("Button " + playFrame + " \"btn_play\"", Play.Screen);
		// Lines starting with "Object" are ignored, so only the 11 drawing calls are counted.
		Assert.Equal(11, Play.Screen.Count(l => !l.StartsWith("Object")));
	}

	[Fact]
	public void TheAnimationImageCyclesItsFrames()
	{
		Play.Boot();
		// The animation starts on its second frame, and each half-second wait switches frames.
		Assert.True(Play.Shows("DrawTexture (160,150,400,300) \"top_anim2\""));
		Player.Wait(0.5f);
		Assert.True(Play.Shows("DrawTexture (160,150,400,300) \"top_anim1\""));
		Player.Wait(0.5f);
		Assert.True(Play.Shows("DrawTexture (160,150,400,300) \"top_anim2\""));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheSoundSwitchDecidesTheGameMusic(bool on)
	{
		Play.Boot();
		// The switch is off after boot, so the false case taps nothing and one tap turns it on.
		if (on)
			Play.Tap(Play.SoundSwitch);
		Assert.Equal(on, kSceneManager.getCurrentSoundOn());
		Assert.True(Play.Shows("Button (580,40,100,100) " + (on ? "\"sound_on\"" : "\"sound_off\"")));

		int mark = Play.Mark;
		Play.Tap(Play.PlayButton);
		// The game music starts on play only when the switch was on.
		Assert.Equal(on, Play.Since(mark).Contains("sound BgMusic: play"));
	}

	[Fact]
	public void PlayLoadsTheGameBesideTheManagerAndTellsThePlugin()
	{
		Play.Boot();
		int mark = Play.Mark;
		Play.Tap(Play.PlayButton);

		// Assert.Equal compares the sequences in order, so the plugin calls must come in this
		// order.
		Assert.Equal(new[] {
			Play.Plugin("kAdvManager_HideAll(currentActivity)"),
			Play.Plugin("kAdvManager_ShowAdvPlay(currentActivity)"),
			Play.Plugin("kAdvManager_SendEventWithIndex(currentActivity, 0, 4)"),
			Play.Plugin("kAdvManager_SendViewWithIndex(currentActivity, 5)") }, Play.Since(mark));
		Assert.NotNull(Play.Game);
		Assert.NotNull(Play.Object("kSceneManager"));
		Assert.True(Play.Shows("RepeatButton (286,1155,148,105) \"\" style front"));
		// The play button is gone, so the top layout is no longer drawn.
		Assert.False(Play.Shows("Button (210,520,300,120) \"btn_play\""));
	}

	[Fact]
	public void TheManualShowsUntilTheNextTouch()
	{
		Play.Boot();
		int mark = Play.Mark;
		Play.Tap(Play.ManualButton);

		Assert.Contains(Play.Plugin("kAdvManager_ShowAdvManual(currentActivity)"), Play.Since(mark));
		// The manual fills the whole 720x1280 screen and is the only drawing call.
		Assert.Equal(new[] { "DrawTexture (0,0,720,1280) \"manual\"" }, Play.Screen.Where(l => !l.StartsWith("Object")));
		// Any touch closes the manual; this one lands near the bottom-left corner.
		Play.Tap((50, 1260));
		Assert.True(Play.Shows("Button (210,520,300,120) \"btn_play\""));
	}

	/// <summary>
	/// Each row gives a tap point in the 720x1280 layout and the plugin calls it must log, in
	/// order.
	/// </summary>
	[Theory]
	[InlineData(115, 1020, "kAdvManager_ShowGameSelection(currentActivity)")]
	[InlineData(275, 1020, "kAdvManager_ShowReview(currentActivity, \"\")", "kAdvManager_SendEventWithIndex(currentActivity, 0, 10)")]
	[InlineData(435, 1020, "kAdvManager_ShowTwitter(currentActivity, \" # http://share.example/link/?t=\")", "kAdvManager_SendEventWithIndex(currentActivity, 0, 9)")]
	[InlineData(360, 870, "kAdvManager_ShowLeaderboard(currentActivity)", "kAdvManager_SendEventWithIndex(currentActivity, 0, 5)", "kAdvManager_SendViewWithIndex(currentActivity, 3)")]
	[InlineData(595, 1020, "kAdvManager_ShowGamefeat(currentActivity)")]
	[InlineData(360, 1170, "kAdvManager_ShowMiberixGame(currentActivity)", "kAdvManager_SendEventWithIndex(currentActivity, 0, 8)", "kAdvManager_SendViewWithIndex(currentActivity, 4)")]
	public void TopButtonsReachThePlugin(float x, float y, params string[] calls)
	{
		Play.Boot();
		int mark = Play.Mark;
		Play.Tap((x, y));

		Assert.Equal(calls.Select(Play.Plugin), Play.Since(mark));
		// These buttons keep the top screen showing.
		Assert.True(Play.Shows("Button (210,520,300,120) \"btn_play\""));
	}

	[Fact]
	public void EscapeAsksForTheExitScreenOnTopAndLeavesTheResult()
	{
		Play.Boot();
		int mark = Play.Mark;
		// On the top screen, escape only asks the plugin for the exit screen.
		Play.Key();
		Assert.Equal(new[] { Play.Plugin("kAdvManager_ShowExitPostUp(currentActivity)") }, Play.Since(mark));

		// Once the result scene has run for one step, escape leads back to the top screen.
		kSceneManager.CallChangeResultScene(5);
		Player.Step();
		Play.Key();
		Assert.True(Play.Shows("Button (210,520,300,120) \"btn_play\""));
	}
}
