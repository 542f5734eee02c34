/*
 * Places a copy of the text prefab under the canvas at a given position, showing the given string;
 * GameManager uses it for combo bonuses. The prefab needs a UnityEngine.UI.Text component.
 */
using UnityEngine;

public class BonusTextSpawner : MonoBehaviour
{
	public Canvas canvas;
	public GameObject bonusTextAsset;

    public void Spawn( string text, Vector2 position )
    {
		GameObject sp = Instantiate(bonusTextAsset);
		sp.transform.SetParent(canvas.transform, false);
		sp.transform.SetPositionAndRotation(position, Quaternion.identity);
		sp.GetComponent<UnityEngine.UI.Text>().text = text;
    }
}
