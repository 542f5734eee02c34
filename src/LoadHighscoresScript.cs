/*
 * Whenever enabled, reads the three stored highscore slots from PlayerPrefs and writes them as a
 * ranked list into one text field.
 */
using TMPro;
using UnityEngine;

public class LoadHighscoresScript : MonoBehaviour
{
    public TextMeshProUGUI highscoresText;

    private void OnEnable()
    {
        Highscore[] hi = new Highscore[3];

        hi[0] = new Highscore();
        hi[0].name = PlayerPrefs.GetString("highscore1_name");
        hi[0].score = PlayerPrefs.GetInt("highscore1_score");

        hi[1] = new Highscore();
        hi[1].name = PlayerPrefs.GetString("highscore2_name");
        hi[1].score = PlayerPrefs.GetInt("highscore2_score");

        hi[2] = new Highscore();
        hi[2].name = PlayerPrefs.GetString("highscore3_name");
        hi[2].score = PlayerPrefs.GetInt("highscore3_score");

        highscoresText.text = "Highscores:\n\n";
        // A score of 0 counts as an empty slot and prints only a newline, so the remaining rows
        // keep their line positions.
        highscoresText.text += (hi[0].score != 0 ? ("1. " + hi[0].name + ": " + hi[0].score + " points\n") : "\n");
        highscoresText.text += (hi[1].score != 0 ? ("2. " + hi[1].name + ": " + hi[1].score + " points\n") : "\n");
        highscoresText.text += (hi[2].score != 0 ? ("3. " + hi[2].name + ": " + hi[2].score + " points\n") : "\n");
    }
}
