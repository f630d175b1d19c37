using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that play rests on: the spawn interval and kinds by score, the special item's
/// timing, and the reach that ends the game in the center and the side lanes.</summary>
public class RuleTests
{
	[Theory]
	[InlineData(0, 1.7f, "ZombieNormal")]
	[InlineData(10, 1.2f, "ZombieNormal ZombieSmallAndFast")]
	[InlineData(20, 1.2f, "ZombieNormal ZombieSmallAndFast ZombieBigAndSlow")]
	[InlineData(30, 0.9f, "ZombieNormal ZombieSmallAndFast ZombieBigAndSlow")]
	[InlineData(50, 0.7f, "ZombieNormal ZombieSmallAndFast ZombieBigAndSlow")]
	[InlineData(70, 0.5f, "ZombieNormal ZombieSmallAndFast ZombieBigAndSlow")]
	[InlineData(100, 0.3f, "ZombieNormal ZombieSmallAndFast ZombieBigAndSlow")]
	// kinds: those that may spawn at the score, the last of which must.
	public void TheSpawnIntervalAndKindsFollowTheScore(int score, float interval, string kinds)
	{
		Play.StartGame();
		Play.Game.Score = score;
		HashSet<GameObject> seen = new HashSet<GameObject>();
		List<int> frames = new List<int>();
		for (int frame = 0; frame < 6.5f * 60; frame++)
		{
			Player.Step();
			foreach (GameObject go in Play.LaneLists.SelectMany(l => l.Cast<GameObject>()).Where(go => go.tag != "SpecialItem" && seen.Add(go)))
				frames.Add(frame);
		}

		Assert.All(frames.Zip(frames.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, interval * 60, interval * 60 + 2));
		HashSet<string> spawned = seen.Select(go => go.name.Replace("(Clone)", "")).ToHashSet();
		Assert.Subset(kinds.Split(' ').ToHashSet(), spawned);
		Assert.Contains(kinds.Split(' ').Last(), spawned);
	}

	[Fact]
	public void TheSpecialItemComesAtThirtyGoesAfterFiveSecondsAndReturnsAfterFiftyFive()
	{
		Play.StartGame();
		Play.Game.Score = 30;
		Player.Step();
		Assert.NotNull(Play.Object("SpecialItem(Clone)"));

		Play.Defend(4.9f);
		Assert.NotNull(Play.Object("SpecialItem(Clone)"));
		Play.Defend(0.2f);
		Assert.Null(Play.Object("SpecialItem(Clone)"));
		Assert.DoesNotContain(Play.LaneLists.SelectMany(l => l.Cast<GameObject>()), go => go.tag == "SpecialItem");

		Play.Defend(54.8f);
		Assert.Null(Play.Object("SpecialItem(Clone)"));
		Play.Defend(0.4f);
		Assert.NotNull(Play.Object("SpecialItem(Clone)"));
		Assert.True(Play.Game.Score > 30);
	}

	[Theory]
	[InlineData(5, 10f)]   // the first zombie walks the center lane
	[InlineData(1, 12f)]   // the left lane
	[InlineData(0, 12f)]   // the right lane
	public void AZombieBitesWithinTenUnitsInTheCenterAndTwelveAtTheSides(int seed, float reach)
	{
		Play.StartGame();
		Random.InitState(seed);
		GameObject zombie = (GameObject)Play.LaneLists[Play.WaitForZombie()][0];
		Vector3 player = StickManBehavior.ShareInstance.transform.position;
		float distance;
		do
		{
			distance = (zombie.transform.position - player).magnitude;
			Player.Step();
		}
		while (!Play.Screen.Any(l => l.EndsWith("playing bite")));

		Assert.InRange(distance, reach - 0.25f, reach);
	}
}
