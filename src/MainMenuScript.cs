/*
 * Main menu actions: initializes ads at start when a game id is set, starts a fresh game or quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour
{
    public GameObject audioManager;

    void Start()
    {
        if (!GameManager.gameId.Equals(""))
        {
            Advertisement.Initialize(GameManager.gameId, GameManager.adTestMode);
        }
    }

    public void StartGame()
    {
        // Clears game state before the scene loads.
        GameManager.Reset();
        SceneManager.LoadScene("gameScene");
    }

    public void ExitGame()
    {
        Application.Quit();
    }

}
