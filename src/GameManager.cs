/*
 * Keeps the game state in statics (pause, score, balls left, level, level time) so it survives
 * scene loads, and saves score, balls and level to PlayerPrefs. The static task, set before
 * gameScene loads, decides on enable whether to reset, resume saved progress at the next level, or
 * keep the current values. While enabled it scores the ball's hits on enemies with a combo
 * multiplier, counts lost balls, and ends timed levels by loading the menu scene after setting
 * MenuManager.initialState.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	public static string gameId = "YOUR_GAME_ID";
	public static bool adTestMode = true;
    public enum Tasks { None, Reset, GotoNextLevel }
    /// <summary>
    /// Starts as Reset, so the first game scene load begins a new game.
    /// </summary>
    public static Tasks task = Tasks.Reset;
	public delegate void PauseEvent(bool isPaused);
	public static event PauseEvent OnPauseEvent;
	public delegate void ScoreEvent(int score);
	public static event ScoreEvent OnScoreChange;
	public delegate void SetBallsLeft(int ballsLeft);
	public static event SetBallsLeft OnBallsLeftChange;

	public GameObject levelLoader;
	public GameObject bonusTextSpawner;
	public GameObject audioManager;

	public static bool paused { get; private set; }
	public static int score { get; private set; }
	public static int ballsLeft { get; private set; }
	public static int level { get; private set; }
	public static float levelTime { get; private set; }
	/// <summary>
	/// An instance field, so the combo count restarts at 0 whenever a new GameManager is created.
	/// </summary>
	int consecutiveEnemiesHit;

	public void OnEnable()
	{
		levelTime = 0f;
		// Every level starts paused with its timer at zero; play resumes only through
		// SetPaused(false).
		paused = true;

		// Set variables from preferences to support walking away
		if (task == Tasks.GotoNextLevel) {
			// The current static values serve as defaults when a key is missing.
			score = PlayerPrefs.GetInt("game_score", score);
			ballsLeft = PlayerPrefs.GetInt("game_ballsLeft", ballsLeft);
			level = PlayerPrefs.GetInt("game_level", level);
			level += 1;
		}

		if (task == Tasks.Reset)
        {
			Reset();
        }

		// Cleared so a later enable without a new task keeps the current values.
		task = Tasks.None;

		levelLoader.GetComponent<LevelLoader>().Load(level);

		// Subscribed here and removed in OnDisable, so the static events don't keep calling a
		// disabled manager.
		BallScript.OnCollision += BallCollision;
		BallRespawner.OnBallLost += BallLost;
	}

	public void Start()
	{
		if ( PlayerPrefs.GetInt("settings_musicEnabled", 1) == 1) {
			audioManager.GetComponent<AudioManager>().Play("musicMain");
		}
	}

	public void OnDisable()
	{
		BallScript.OnCollision -= BallCollision;
		BallRespawner.OnBallLost -= BallLost;

		// Progress is saved on disable, which is where the GotoNextLevel path in OnEnable reads it
		// back.
		PlayerPrefs.SetInt("game_score", score);
		PlayerPrefs.SetInt("game_ballsLeft", ballsLeft);
		PlayerPrefs.SetInt("game_level", level);
	}

	public static void Reset()
	{
		score = 0;
		ballsLeft = 5;
		level = 1;

		// Save player prefs for when walking away mid game
		PlayerPrefs.SetInt("game_score", score);
		PlayerPrefs.SetInt("game_ballsLeft", ballsLeft);
		PlayerPrefs.SetInt("game_level", level);
	}

	// Pauses or unpauses game
    public static void SetPaused(bool isPaused)
    {
		// Update paused only if different than old value
		if (paused != isPaused) {
			paused = isPaused;

			// Notifies other gameObjects of pause event
			OnPauseEvent.Invoke(paused);
		}
    }

	void BallCollision( GameObject subject )
	{
		if ( subject.tag.Equals("Enemy") ) {
			consecutiveEnemiesHit++;
			// The nth enemy in a row scores 100 * n, so three in a row give 100 + 200 + 300 = 600.
			score += 100 * consecutiveEnemiesHit;

			// Display bonus points
			if ( consecutiveEnemiesHit > 1 ) {
				// The sound index is the hit count minus 1, capped at 6: the second hit plays
				// combo1, the seventh and later combo6.
				audioManager.GetComponent<AudioManager>().Play("combo" + Mathf.Min(consecutiveEnemiesHit - 1, 6));

				string text = consecutiveEnemiesHit + "x COMBO = +" + (100 * consecutiveEnemiesHit);
				bonusTextSpawner.GetComponent<BonusTextSpawner>().Spawn(text, subject.transform.position);
			}
			
			// Notify score change
			if ( OnScoreChange != null ) {
				OnScoreChange.Invoke(score);
			}
		} else if ( !subject.tag.Equals("Neutral") ) {
			consecutiveEnemiesHit = 0;
		}
	}

	public static void AddBalls( int amount )
	{
		// Capped at 5, so 4 balls plus 2 gives 5.
		ballsLeft = Mathf.Min(5, ballsLeft + amount);
		PlayerPrefs.SetInt("game_ballsLeft", ballsLeft);
		OnBallsLeftChange.Invoke(ballsLeft);
	}

	public static void AddScore( int amount )
	{
		score += amount;
		PlayerPrefs.SetInt("game_score", score);
		OnScoreChange.Invoke(score);
	}

	void BallLost()
	{
		// Losing a ball with none left ends the game; otherwise the count drops by one.
		if (ballsLeft == 0) {
			MenuManager.initialState = MenuManager.MenuStates.GameOver;
			SceneManager.LoadScene("menuScene");
		} else {
			ballsLeft--;

			if ( OnBallsLeftChange != null ) {
				OnBallsLeftChange.Invoke(ballsLeft);
			}
		}
	}

	void Update()
	{
		if ( !paused ) {
			levelTime += Time.deltaTime;

			// Pass level conditions: level 1 42s, level 2 57s
			if ((level == 1 && levelTime > 42f) || (level == 2 && levelTime > 57f)) {
				SetPaused(true);
				MenuManager.initialState = MenuManager.MenuStates.Level;
				SceneManager.LoadScene("menuScene");
			}
		}
	}
}
