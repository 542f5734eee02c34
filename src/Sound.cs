/*
 * Serializable settings for one named audio clip; the runtime AudioSource is hidden from the
 * Inspector.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    
    [Range(0f, 1f)]
    public float volume = 0.7f;
    [Range(.1f, 5f)]
    public float pitch = 1f;

    public bool loop;

    [HideInInspector]
    public AudioSource source;
}
