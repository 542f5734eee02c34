/*
 * Floating text that drifts up half a unit per second and fades over two seconds of level time,
 * then destroys itself; after one second t is 0.5 and alpha is 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveVerticallyThenDie : MonoBehaviour
{
    public Text text;

    private const float duration = 2.0f;

    private float startTime;

    void Start()
    {
        this.startTime = GameManager.levelTime;
    }

    void Update()
    {
        this.transform.position = new Vector2(this.transform.position.x, this.transform.position.y + (Time.deltaTime * 0.5f));

        float t = (GameManager.levelTime - this.startTime) / duration;
        text.CrossFadeAlpha(1 - t, 0.0f, true);

        if (t >= 1) Destroy(this.gameObject);
    }

}
