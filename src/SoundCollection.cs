/*
 * Editor asset holding the sound list that AudioManager reads; CreateAssetMenu adds it to the
 * editor's Create menu.
 */
using UnityEngine;

[CreateAssetMenu]
public class SoundCollection : ScriptableObject
{
    public Sound[] sounds;
}
