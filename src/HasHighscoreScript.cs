/*
 * Each time it is enabled, compares GameManager.score with the three stored highscores and shows
 * the result; for a new highscore it also shows a name field prefilled with the last name entered.
 * The okay button then writes the score into its rank, shifting lower entries down.
 */
using TMPro;
using UnityEngine;

public class HasHighscoreScript : MonoBehaviour
{

    public TextMeshProUGUI hasHighscoreText;
    public TMP_InputField yourNameInput;
    public GameObject yourNameInputObject;

    /// <summary>
    /// Place 1 to 3 that the current score earns; 0 means none, and OnOkayButton saves nothing
    /// then.
    /// </summary>
    private int rank;

    private void Awake()
    {
        rank = 0;
    }

    private void OnEnable()
    {
        int score1 = PlayerPrefs.GetInt("highscore1_score");
        int score2 = PlayerPrefs.GetInt("highscore2_score");
        int score3 = PlayerPrefs.GetInt("highscore3_score");

        // Scores must be strictly higher to place, and unset keys read as 0. With 500, 300 and 100
        // stored, a score of 350 passes slot 3 and slot 2 but not slot 1, giving rank 2.
        if (GameManager.score > score3)
        {
            rank = 3;
            if (GameManager.score > score2) rank = 2;
            if (GameManager.score > score1) rank = 1;
            hasHighscoreText.text = "NEW HIGHSCORE!\n\n" + GameManager.score + " points\nRank: " + rank + "\n\n" + "Please enter your name";
            yourNameInputObject.GetComponent<TMP_InputField>().text = PlayerPrefs.GetString("highscore_defaultName", "");
            yourNameInputObject.SetActive(true);
        } else
        {
            hasHighscoreText.text = "No new highscore.. sorry!\n" + GameManager.score + " points";
            yourNameInputObject.SetActive(false);
        }
    }

    public void OnOkayButton()
    {
        if (rank != 0)
        {
            if (rank == 1)
            {
                // Slot 2 is copied down before slot 1 overwrites it, so no entry is lost.
                PlayerPrefs.SetString("highscore3_name", PlayerPrefs.GetString("highscore2_name"));
                PlayerPrefs.SetInt("highscore3_score", PlayerPrefs.GetInt("highscore2_score"));
                PlayerPrefs.SetString("highscore2_name", PlayerPrefs.GetString("highscore1_name"));
                PlayerPrefs.SetInt("highscore2_score", PlayerPrefs.GetInt("highscore1_score"));
            }
            if (rank == 2)
            {
                PlayerPrefs.SetString("highscore3_name", PlayerPrefs.GetString("highscore2_name"));
                PlayerPrefs.SetInt("highscore3_score", PlayerPrefs.GetInt("highscore2_score"));
            }
            
            PlayerPrefs.SetString("highscore" + rank + "_name", yourNameInput.text);
            PlayerPrefs.SetInt("highscore" + rank + "_score", GameManager.score);
            PlayerPrefs.SetString("highscore_defaultName", yourNameInputObject.GetComponent<TMP_InputField>().text);
        }
    }
}
