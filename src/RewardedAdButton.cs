/*
 * Button that plays a rewarded ad for its placement and is enabled once that ad is ready. When the
 * ad finishes, it grants a reward based on balls left, then moves to the next level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Button))]
public class RewardedAdButton : MonoBehaviour, IUnityAdsListener
{
    public string myPlacementId = "InBetweenLevelsBonus1";

    Button myButton;
    bool adShown;

    void Start()
    {
        myButton = GetComponent<Button>();

        // If the ad isn't ready yet, the button stays disabled until OnUnityAdsReady reports this
        // placement.
        myButton.interactable = Advertisement.IsReady(myPlacementId);

        if (myButton) myButton.onClick.AddListener(ShowRewardedVideo);

        Advertisement.AddListener(this);
        Advertisement.Initialize(GameManager.gameId, GameManager.adTestMode);
    }

    void OnDestroy()
    {
        Advertisement.RemoveListener(this);
    }

    // Show the ad when the customer touches the button
    void ShowRewardedVideo()
    {
        // Marks that this instance started the ad, which OnUnityAdsDidFinish requires.
        adShown = true;
        Advertisement.Show(myPlacementId);
    }

    public void OnUnityAdsReady(string placementId)
    {
        if (placementId == myPlacementId)
        {
            myButton.interactable = true;
        }
    }

    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        // Callbacks arrive for every placement and every listener, so only the ad this button showed counts.
        if (placementId != myPlacementId || !adShown) return;

        if (showResult == ShowResult.Finished)
        {
            // Reward by remaining balls: exactly 5 gives 2000 points, 4 gives 1000 points plus a
            // ball, and fewer than 4 gives two balls; more than 5 gives nothing.
            if (GameManager.ballsLeft == 5)
            {
                GameManager.AddScore(2000);
            } else if (GameManager.ballsLeft == 4)
            {
                GameManager.AddScore(1000);
                GameManager.AddBalls(1);
            }
            else if (GameManager.ballsLeft < 4)
            {
                GameManager.AddBalls(2);
            }

        }
        else if (showResult == ShowResult.Skipped)
        {

        }
        else if (showResult == ShowResult.Failed)
        {
            Debug.LogWarning("The ad did not finish due to an error.");
        }
        // Whatever the result, including a skip or failure, play continues with the next level by
        // reloading the game scene.
        GameManager.task = GameManager.Tasks.GotoNextLevel;
        SceneManager.LoadScene("gameScene");
    }
    public void OnUnityAdsDidError(string message)
    {

    }

    public void OnUnityAdsDidStart(string placementId)
    {

    }
}
