using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the program does, with fresh settings, and plays it with the start's
/// commands.
/// </summary>
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		MenuManager.initialState = MenuManager.MenuStates.Main;
		GameManager.task = GameManager.Tasks.Reset;
		Advertisement.result = ShowResult.Finished;
		Console.SetOut(output);
		Program.Start();
	}

	protected string Printed => output.ToString();

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	protected string Do(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands) {
			Program.Command(command);
		}
		return Printed;
	}

	protected static GameObject Live(string name) => GameObject.sceneObjects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

	protected static string Text(string name) => Live(name).GetComponent<TextMeshProUGUI>().text;

	protected static Vector2 BallVelocity => Live("object_ball").GetComponent<Rigidbody2D>().velocity;

	// Tapping the middle of the overlay starts play without a jump.
	protected void StartPlaying(int ballsToLose = 0)
	{
		Do("click start", "tap 540 960");
		LoseBalls(ballsToLose);
	}

	protected void LoseBalls(int count)
	{
		for (int i = 0; i < count; i++) {
			Do("move object_ball 0 -5");
		}
	}

	protected void PlayThroughLevels(int levels)
	{
		Do("wait 42.1");
		if (levels == 2) {
			Do("click next", "tap 540 960", "wait 57.1");
		}
	}
}
