/*
 * Flips the sounds setting in PlayerPrefs between 1 and 0; a missing key counts as enabled, and
 * the toggle is checked when sounds are off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleSounds : MonoBehaviour
{
    void Start()
    {
        GetComponent<Toggle>().SetIsOnWithoutNotify(PlayerPrefs.GetInt("settings_soundsEnabled", 1) == 0);
    }

    public void OnToggle()
    {
        if (PlayerPrefs.GetInt("settings_soundsEnabled", 1) == 0)
        {
            PlayerPrefs.SetInt("settings_soundsEnabled", 1);
        }
        else
        {
            PlayerPrefs.SetInt("settings_soundsEnabled", 0);
        }
    }

}
