/*
 * Plays the game end to end through Program's command words and checks GameManager's static
 * fields, the objects that are live and the text the run prints. Each test feeds commands through
 * Do, whose returned text is searched for "play" and "stop" lines. Positions come from screen taps
 * mapped by Camera.ScreenToWorldPoint, and collisions come only from "hit". Objects found through
 * Live are kept across commands and checked after they are destroyed through Object's bool
 * conversion.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, each played from the start.
/// </summary>
public class JobTests : Play
{
	[Fact]
	public void StartingAGameBeginsLevelOneWithFiveBallsPausedUntilTheOverlayIsTapped()
	{
		GameObject menuManager = Live("MenuManager");
		// Switching MenuManager off and on runs its OnDisable and OnEnable through Sync before the
		// start click.
		menuManager.SetActive(false);
		menuManager.SetActive(true);
		Do("click start", "wait 1");
		Assert.Equal((0, 5, 1), (GameManager.score, GameManager.ballsLeft, GameManager.level));
		Assert.True(GameManager.paused);
		Assert.Equal(0f, GameManager.levelTime);
		Assert.False(Live("object_ball").GetComponent<Rigidbody2D>().simulated);
		Assert.NotNull(Live("tapToStart"));
		Assert.Equal("SCORE: 0", Text("score"));
		// The counter's width follows the balls left: 320 for five here and 256 for four in the
		// lost-ball test.
		Assert.Equal(320f, Live("ballsLeft").GetComponent<RectTransform>().width);
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		// The quit stops Run before it reads "show", so no line naming mainMenu is printed.
		Program.Run(new StringReader("click exit\nshow\n"));
		Assert.True(Application.quitCalled);
		Assert.DoesNotContain("mainMenu", Printed);
	}

	[Fact]
	public void TheMusicToggleStopsOrPlaysTheMusicAndAGameFollowsIt()
	{
		// A fresh toggle starts off, so the first click turns it on and stops the music; on
		// therefore means the music is off.
		Assert.Contains("stop musicMain", Do("click music"));
		Assert.Contains("play musicMain", Do("click music"));
		Assert.Contains("stop musicMain", Do("click music"));
		Program.Start();
		// One frame of 0.02 s, so the rebuilt scripts run Start.
		Do("wait 0.02");
		// Reading on from a newly built toggle shows that the setting was carried into the new
		// scene.
		Assert.True(Live("music").GetComponent<Toggle>().isOn);
		Assert.DoesNotContain("play musicMain", Do("click start", "wait 0.1"));
	}

	[Fact]
	public void WithSoundsOffOnlyTheMusicPlays()
	{
		// Tapping at pixel y 100 is near the bottom of the screen.
		string printed = Do("click sounds", "click start", "tap 540 100", "hit dog 0 -5");
		Assert.Contains("play musicMain", printed);
		Assert.DoesNotContain("play ballBounce", printed);
	}

	[Fact]
	public void TappingTheOverlayStartsPlayAndTheSpawners()
	{
		StartPlaying();
		Assert.Null(Live("tapToStart"));
		Assert.False(GameManager.paused);
		Assert.True(Live("object_ball").GetComponent<Rigidbody2D>().simulated);
		Do("wait 4.1");
		// 205 frames of 0.02 s, compared to two decimals.
		Assert.Equal(4.1f, GameManager.levelTime, 2);
		Assert.NotNull(Live("object_enemy_cat"));
	}

	[Fact]
	public void TheDogJumpsWhereTheBottomIsTapped()
	{
		Do("click start", "tap 270 100");
		GameObject dog = Live("dog");
		// x is (270 - 540) * 5 / 960 = -1.40625.
		Assert.Equal(new Vector2(-1.40625f, -5f), (Vector2)dog.transform.position);
		Do("wait 0.5");
		Assert.Equal("dogUp", dog.GetComponent<SpriteRenderer>().sprite.name);
		Do("wait 0.1");
		Assert.Equal("dogDown", dog.GetComponent<SpriteRenderer>().sprite.name);
		Do("wait 0.6");
		Assert.Equal(-100f, dog.transform.position.y);
	}

	[Fact]
	public void TheDogBouncesTheBallUp()
	{
		string printed = Do("click start", "tap 540 100", "hit dog 0 -5");
		Assert.Contains("play ballBounce", printed);
		// Collide alone turns -5 into 5; the rest of the 6 comes from the dog's script.
		Assert.Equal(6f, BallVelocity.y, 3);
	}

	[Fact]
	public void LevelOneSpawnsEnemiesThatMoveFaceTheirWayAndVanish()
	{
		StartPlaying();
		// Three spawn points on level one; level three has four.
		Assert.Equal(3, GameObject.sceneObjects.Count(o => o.activeInHierarchy && o.name == "spawnPoint(Clone)"));
		Do("wait 4.1");
		GameObject[] cats = GameObject.sceneObjects.Where(o => o.name == "object_enemy_cat").ToArray();
		Assert.InRange(cats[0].transform.position.x, -3.99f, -3.9f);
		Assert.Equal(new[] { false, true }, cats.Select(c => c.GetComponent<SpriteRenderer>().flipX));
		Do("wait 15");
		// A destroyed object converts to false.
		Assert.False(cats[0]);
	}

	[Fact]
	public void HittingABirdOrCatKnocksItOutAndALeafIsBrushedAside()
	{
		StartPlaying();
		PlayThroughLevels(1);
		// Pixel (540, 960) is the centre of the screen.
		Do("click next", "tap 540 960", "wait 4.1");
		GameObject bird = Live("object_enemy_bird"), cat = Live("object_enemy_cat"), leaf = Live("object_enemy_leaf");
		Assert.Contains("play birdScreech1", Do("move object_enemy_bird 0 1", "hit object_enemy_bird 0 -5"));
		Assert.Equal(6.6f, BallVelocity.y, 1);
		Assert.Contains("play catHiss1", Do("move object_enemy_cat 0 1", "hit object_enemy_cat 0 -5"));
		Assert.Equal(9f, BallVelocity.y, 1);
		Assert.True(bird.GetComponent<Animator>().GetBool("isDed") && cat.GetComponent<Animator>().GetBool("isDed"));
		// With their colliders off, both can no longer be found by "hit".
		Assert.False(bird.GetComponent<Collider2D>().enabled || cat.GetComponent<Collider2D>().enabled);
		Assert.Contains("play branchBrush1", Do("hit object_enemy_leaf 0 -5"));
		// The ball keeps (0, -5) through the leaf instead of bouncing.
		Assert.Equal(new Vector2(0f, -5f), BallVelocity);
		Assert.Equal("leafDed", leaf.GetComponent<SpriteRenderer>().sprite.name);
		Do("wait 1");
		Assert.False(bird || cat);
	}

	[Fact]
	public void EnemyRunsScoreCombosWithARisingFadingBonusText()
	{
		StartPlaying();
		string printed = Do("wait 4.1", "hit object_enemy_cat 0 -5", "hit object_enemy_leaf 0 -5", "hit object_enemy_cat 0 -5");
		// The first cat scores 100 and the combo adds 200.
		Assert.Equal(300, GameManager.score);
		Assert.Contains("play combo1", printed);
		GameObject bonus = Live("bonusText(Clone)");
		Assert.Equal("2x COMBO = +200", bonus.GetComponent<Text>().text);
		float y = bonus.transform.position.y;
		Do("wait 1");
		Assert.True(bonus.transform.position.y > y && bonus.GetComponent<Text>().alpha < 0.6f);
		Do("wait 2");
		Assert.False(bonus);
		Do("wait 1", "hit dog 0 -5", "hit object_enemy_cat 0 -5");
		Assert.Equal("SCORE: 400", Text("score"));
	}

	[Fact]
	public void ALostBallRespawnsUntilNoneAreLeftThenTheGameIsOver()
	{
		StartPlaying(1);
		Assert.Equal(new Vector2(0f, 2f), (Vector2)Live("object_ball").transform.position);
		Assert.Equal(256f, Live("ballsLeft").GetComponent<RectTransform>().width);
		LoseBalls(4);
		Assert.Equal(0, GameManager.ballsLeft);
		Assert.Null(Live("gameOverMenu"));
		Do("move object_ball 0 -5");
		Assert.NotNull(Live("gameOverMenu"));
	}

	[Fact]
	public void FinishingLevelOneOpensTheLevelMenuAndNextKeepsScoreAndBalls()
	{
		StartPlaying(1);
		Do("wait 4.1", "hit object_enemy_cat 0 -5");
		PlayThroughLevels(1);
		Assert.StartsWith("You protecced the yard!", Text("levelText"));
		Assert.Null(Live("watchAd"));
		Do("click next");
		Assert.Equal((2, 100, 4), (GameManager.level, GameManager.score, GameManager.ballsLeft));
		Assert.Equal(new Vector2(-1.2f, -1f), (Vector2)Live("dogHouse(Clone)").transform.position);
	}

	[Fact]
	public void AfterLevelTwoAWatchedAdGivesLevelThreeItsReward()
	{
		StartPlaying(1);
		PlayThroughLevels(2);
		Assert.EndsWith("1 extra ball and 1000 points?", Text("levelText"));
		// Every listener hears this other placement, yet level, score and balls must stay as they
		// were.
		Advertisement.Show("otherPlacement");
		Do("wait 0.02");
		Assert.Equal((2, 0, 4), (GameManager.level, GameManager.score, GameManager.ballsLeft));
		Do("click watchAd");
		// The watched ad moves on to level 3 with 1000 points and one more ball.
		Assert.Equal((3, 1000, 5), (GameManager.level, GameManager.score, GameManager.ballsLeft));
		Assert.Equal(4, GameObject.sceneObjects.Count(o => o.activeInHierarchy && o.name == "spawnPoint(Clone)"));
	}

	[Fact]
	public void ANewHighscoreIsNamedSavedAndListed()
	{
		// The saved default name fills the input field.
		PlayerPrefs.SetString("highscore_defaultName", "Rex");
		StartPlaying();
		Do("wait 4.1", "hit object_enemy_cat 0 -5");
		LoseBalls(6);
		Assert.StartsWith("NEW HIGHSCORE!\n\n100 points\nRank: 1", Text("highscoreText"));
		Assert.Equal("Rex", Live("name").GetComponent<TMP_InputField>().text);
		Do("type name Max", "click ok");
		Assert.Equal("Highscores:\n\n1. Max: 100 points\n\n\n", Text("highscores"));
	}

	[Fact]
	public void GetOrAddComponentAddsTheComponentOnlyWhenMissing()
	{
		// Made outside any scene build, so the object is listed in sceneObjects and live at once.
		GameObject holder = new GameObject("holder");
		Rigidbody2D body = holder.GetOrAddComponent<Rigidbody2D>();
		Assert.Same(body, holder.GetComponent<Rigidbody2D>());
		Assert.Same(body, holder.GetOrAddComponent<Rigidbody2D>());
	}
}
