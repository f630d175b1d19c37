/*
 * Opens the result screen through kSceneManager.CallChangeResultScene and checks its labels and
 * the plugin calls its buttons make.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The result screen's score, rank and best, and its buttons.</summary>
public class ResultTests
{
	/// <summary>
	/// Each boundary score takes the lower rank: 100, 150, 200 and 250 each show a different rank,
	/// 251 a fifth.
	/// </summary>
	[Theory]
	[InlineData(100, "ゾンビのエサ")]
	[InlineData(150, "撃ってないで逃げろ")]
	[InlineData(200, "一般市民")]
	[InlineData(250, "S.T.O.R.S")]
	[InlineData(251, "ゾンビ以上の化物")]
	public void TheResultShowsTheScoreItsRankAndTheKeptBest(int score, string rank)
	{
		Play.Boot();
		// Showing score + 1 first keeps it as best, so the lower score shows with it, e.g. 100 pt
		// with Best: 101 pt.
		kSceneManager.CallChangeResultScene(score + 1);
		Player.Step();
		kSceneManager.CallChangeResultScene(score);
		Player.Step();

		Assert.Equal(new[] {
			"Label (160,380,400,60) \"" + score + " pt\"",
			"Label (160,300,400,60) \"" + rank + "\"",
			"Label (160,470,400,50) \"Best: " + (score + 1) + " pt\"" }, Play.Screen.Where(l => l.StartsWith("Label")));
	}

	/// <summary>
	/// Each row taps a point on a result of 77 and lists the plugin calls it must print, in order
	/// and with nothing else.
	/// </summary>
	[Theory]
	[InlineData(115, 1040, "kAdvManager_ShowGamefeat(currentActivity)")]
	[InlineData(275, 1040, "kAdvManager_ShowMiberixGame(currentActivity)", "kAdvManager_SendEventWithIndex(currentActivity, 6, 8)", "kAdvManager_SendViewWithIndex(currentActivity, 4)")]
	[InlineData(435, 1040, "kAdvManager_ShowTwitter(currentActivity, \"で77pt取りました！ # http://share.example/link/?t=\")", "kAdvManager_SendEventWithIndex(currentActivity, 0, 9)")]
	[InlineData(595, 1040, "kAdvManager_ShowLine(currentActivity, \"で77pt取りました！ # http://share.example/link/?t=\")")]
	[InlineData(360, 660, "kAdvManager_HideAll(currentActivity)", "kAdvManager_ShowAdvPlay(currentActivity)", "kAdvManager_SendEventWithIndex(currentActivity, 6, 11)", "kAdvManager_SendViewWithIndex(currentActivity, 5)")]
	[InlineData(360, 820, "kAdvManager_HideAll(currentActivity)", "kAdvManager_ShowAdvTop(currentActivity)", "kAdvManager_SendEventWithIndex(currentActivity, 6, 12)", "kAdvManager_SendViewWithIndex(currentActivity, 0)")]
	public void ResultButtonsReplayLeaveOrReachThePluginWithTheScore(float x, float y, params string[] calls)
	{
		Play.Boot();
		kSceneManager.CallChangeResultScene(77);
		Player.Step();
		int mark = Play.Mark;
		Play.Tap((x, y));

		Assert.Equal(calls.Select(Play.Plugin), Play.Since(mark));
		// Only Replay at (360,660) starts a game, and only (360,820) returns to the top screen.
		Assert.Equal(x == 360 && y == 660, Play.Game != null);
		Assert.Equal(x == 360 && y == 820, Play.Shows("Button (210,520,300,120) \"btn_play\""));
	}
}
