/*
 * Sizes this UI element to show the remaining balls at 64 units of width per ball, inset 30 units
 * from the parent's right edge. It refreshes on enable and on each OnBallsLeftChange; 3 balls give
 * a width of 192.
 */
using UnityEngine;
using TMPro;

public class BallsLeftScript : MonoBehaviour
{
	void OnEnable()
	{
		UpdateBallCounter(GameManager.ballsLeft);
		GameManager.OnBallsLeftChange += UpdateBallCounter;
	}

	void OnDisable()
	{
		GameManager.OnBallsLeftChange -= UpdateBallCounter;
	}

	void UpdateBallCounter(int ballsLeft)
	{
		GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Right, 30f, ballsLeft * 64);
	}
}
