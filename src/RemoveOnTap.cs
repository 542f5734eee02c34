/*
 * Destroys this object and unpauses the game when the first touch begins on this object's
 * collider.
 */
using UnityEngine;

public class RemoveOnTap : MonoBehaviour
{
    public Camera cam;
    
    void Update()
    {
        Vector2 tapPosition = new Vector2(0f, 0f);
        bool tapped = Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began;

        // Tap input
        if ( tapped ) {
            tapPosition = Input.touches[0].position;
        }

        // Destroy on tap or unpause
        if (tapped)
        {
            // A raycast with zero direction returns the collider under the tap point, if any.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(tapPosition), Vector2.zero);
            if (hit && hit.collider.gameObject == gameObject) {
                Destroy(gameObject);
                GameManager.SetPaused(false);
            }
        }
    }
}
