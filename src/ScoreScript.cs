/*
 * Keeps a score label current by drawing the score on enable and redrawing it on every score
 * change event.
 */
using UnityEngine;
using TMPro;

public class ScoreScript : MonoBehaviour
{
    public TextMeshProUGUI scoreText;

    void OnEnable()
    {
        UpdateScoreText(GameManager.score);
        GameManager.OnScoreChange += UpdateScoreText;
    }

    void OnDisable()
    {
        GameManager.OnScoreChange -= UpdateScoreText;
    }

    void UpdateScoreText(int score)
    {
        scoreText.text = "SCORE: " + score;
    }
}
