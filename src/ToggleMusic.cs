/*
 * Music on/off setting stored in PlayerPrefs, defaulting to on; the toggle shows as checked when
 * music is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleMusic : MonoBehaviour
{
    public GameObject audioManager;

    void Start()
    {
        // Sets the state without notification so that startup syncing doesn't raise the toggle's
        // change event.
        GetComponent<Toggle>().SetIsOnWithoutNotify(PlayerPrefs.GetInt("settings_musicEnabled", 1) == 0);
    }

    public void OnToggle()
    {
        if (PlayerPrefs.GetInt("settings_musicEnabled", 1) == 0)
        {
            audioManager.GetComponent<AudioManager>().Play("musicMain");
            PlayerPrefs.SetInt("settings_musicEnabled", 1);
        }
        else
        {
            audioManager.GetComponent<AudioManager>().Stop("musicMain");
            PlayerPrefs.SetInt("settings_musicEnabled", 0);
        }
    }

}
