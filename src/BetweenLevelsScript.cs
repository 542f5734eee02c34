/*
 * Fills in the between-levels screen from GameManager's level and ball count when enabled, showing
 * the ad button only after level 2. GotoNextLevel sets GameManager's task so the reloaded game
 * scene continues from saved progress at the next level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using TMPro;

public class BetweenLevelsScript : MonoBehaviour
{
	public TextMeshProUGUI levelCompleteText;
	public GameObject watchAdButton;

	void OnEnable()
	{
		// Set level complete text
		watchAdButton.SetActive(false);
		switch (GameManager.level) {
			// level 1, 2
			case 1:
				levelCompleteText.text = "You protecced the yard! Good doggo! But now there's also birbs! :(";
				break;
			case 2:
				string extras = "";
				// The offer wording follows the ball count; GameManager.AddBalls caps balls at 5,
				// so at 4 only one more ball fits and at 5 none do.
				switch (GameManager.ballsLeft) {
					case 4:
						extras = "1 extra ball and 1000 points";
						break;
					case 5:
						extras = "2000 points";
						break;
					default:
						extras = "2 extra balls";
						break;
				}

				levelCompleteText.text = "You are such a good doggo!\n";
				levelCompleteText.text += "Do you want to watch a video ad for " + extras + "?";
				watchAdButton.SetActive(true);
				break;
		}
	}

	public void GotoNextLevel()
	{
		// Must be set before LoadScene, since GameManager.OnEnable in the new scene reads it.
		GameManager.task = GameManager.Tasks.GotoNextLevel;
		SceneManager.LoadScene("gameScene");
	}
}
