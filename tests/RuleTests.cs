/*
 * Each test seeds what the rule depends on, such as stored highscores, balls already lost or the
 * ad's result, and then drives the game with text commands. It then reads the outcome from visible
 * texts, the ball's velocity, the dog's position or GameManager's static fields.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where a fault would slip past the job tests.
/// </summary>
public class RuleTests : Play
{
	[Theory]
	[InlineData(300, 100, 50, "Rank: 3", "1. A: 300 points\n2. B: 100 points\n3. Max: 100 points\n")]
	[InlineData(300, 50, 20, "Rank: 2", "1. A: 300 points\n2. Max: 100 points\n3. B: 50 points\n")]
	[InlineData(50, 20, 10, "Rank: 1", "1. Max: 100 points\n2. A: 50 points\n3. B: 20 points\n")]
	[InlineData(300, 200, 100, "No new highscore", "1. A: 300 points\n2. B: 200 points\n3. C: 100 points\n")]
	public void AHighscoreRanksBelowEqualScoresAndShiftsTheTableDown(int first, int second, int third, string verdict, string table)
	{
		// Three stored slots are filled; in the first row Max's 100 ties B, goes below it, and C's
		// 50 drops off the table.
		string[] names = { "A", "B", "C" };
		int[] scores = { first, second, third };
		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetString("highscore" + (i + 1) + "_name", names[i]);
			PlayerPrefs.SetInt("highscore" + (i + 1) + "_score", scores[i]);
		}
		StartPlaying();
		// Hitting the cat scores the points, and losing six balls then ends the game so the
		// highscore verdict appears.
		Do("wait 4.1", "hit object_enemy_cat 0 -5");
		LoseBalls(6);
		Assert.Contains(verdict, Text("highscoreText"));
		Do("type name Max", "click ok");
		Assert.Equal("Highscores:\n\n" + table, Text("highscores"));
	}

	[Theory]
	[InlineData(0, ShowResult.Finished, "2000 points", 2000, 5)]
	[InlineData(2, ShowResult.Finished, "2 extra balls", 0, 5)]
	[InlineData(1, ShowResult.Skipped, "1 extra ball and 1000 points", 0, 4)]
	public void TheAdOffersAndGivesByBallsLeftAndASkippedAdStillGoesOn(int ballsLost, ShowResult result, string offer, int points, int balls)
	{
		// The offer follows the balls lost: none gives 2000 points, two gives two balls, and one
		// gives one ball and 1000 points.
		StartPlaying(ballsLost);
		PlayThroughLevels(2);
		Assert.Contains(offer + "?", Text("levelText"));
		Advertisement.result = result;
		Do("click watchAd");
		// A skipped ad still moves on to level 3 but grants nothing, so one lost ball leaves 4.
		Assert.Equal((3, points, balls), (GameManager.level, GameManager.score, GameManager.ballsLeft));
	}

	[Fact]
	public void AnUnknownSoundOnlyLogs()
	{
		Do("click start");
		Live("AudioManager").GetComponent<AudioManager>().Play("meow");
		Assert.Contains("sound 'meow' not found", Printed);
	}

	[Fact]
	public void TheBounceSoundIsLouderTheHarderAndStraighterTheHit()
	{
		Do("click start");
		// Volume appears to scale with vertical speed: 7.5 gives 0.35 and 15 gives 0.7, while
		// (4.5, -6) gives 0.35 × 6/7.5 = 0.28.
		Assert.Contains("volume 0.35 ", Do("hit dog 0 -7.5"));
		Assert.Contains("volume 0.28 ", Do("hit dog 4.5 -6"));
		Assert.Contains("volume 0.7 ", Do("hit dog 0 -15"));
	}

	[Fact]
	public void TheDogHouseLiftsABallFallingOnItMore()
	{
		StartPlaying();
		PlayThroughLevels(1);
		Do("click next", "move object_ball -1.2 0", "hit dogHouse(Clone) 0 -5");
		Assert.Equal(6.6f, BallVelocity.y, 3);
		Assert.InRange(BallVelocity.x, -0.1f, 0.1f);
		Do("move object_ball -1.2 -2", "hit dogHouse(Clone) 0 5");
		Assert.Equal(-4.2f, BallVelocity.y, 3);
	}

	[Fact]
	public void TheDogIgnoresTapsAboveItsBandAndBeforeSeventyPercentOfAJump()
	{
		Do("click start", "tap 540 1000");
		Assert.Equal(-100f, Live("dog").transform.position.y);
		// The second tap, 0.5 s into the jump, is ignored; by 0.9 s it is accepted.
		Do("tap 270 100", "wait 0.5", "tap 810 100");
		Assert.Equal(-1.40625f, Live("dog").transform.position.x);
		Do("wait 0.4", "tap 810 100");
		Assert.Equal(1.40625f, Live("dog").transform.position.x);
	}

	[Fact]
	public void SpawningWaitsWhilePausedAndStopsAtTheSpawnersEndTime()
	{
		Do("click start", "wait 5");
		Assert.Null(Live("object_enemy_cat"));
		// The left spawner's cats walk at y 1 from x -4; the last one came at 32 s.
		Do("tap 540 960", "wait 36.1");
		Assert.DoesNotContain(GameObject.sceneObjects, o => o.name == "object_enemy_cat" && o.transform.position.y == 1f && o.transform.position.x < -3.5f);
	}
}
