/*
 * Creates one AudioSource per configured Sound at startup and plays or stops sounds by name. Awake
 * must run before Play or Stop, since both use each Sound's source. Play obeys the sound setting
 * in PlayerPrefs, except for names containing "music", and resets pitch and volume from the
 * Sound's base values on every call.
 */
using System;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public SoundCollection soundCollection;

	void Awake()
    {
		foreach ( Sound s in soundCollection.sounds) {
			// One source per sound, all on this object; playOnAwake is off so nothing sounds until
			// Play.
			s.source = gameObject.AddComponent<AudioSource>();
			s.source.clip = s.clip;
			s.source.volume = s.volume;
			s.source.pitch = s.pitch;
			s.source.loop = s.loop;
			s.source.playOnAwake = false;
		}
    }

	public void Play(string name, bool randomizePitch = false, float volumeMultiplier = 1f)
	{
		// A default of 1 means sounds are on when the key was never written.
		if (PlayerPrefs.GetInt("settings_soundsEnabled", 1) == 0) {
			if (!name.Contains("music")) {
				return;
			}
		}

		// Exact, case-sensitive name match; the first match wins and null means no match.
		Sound sound = Array.Find(soundCollection.sounds, s => s.name.Equals(name));

		if (sound == null) {
			Debug.Log("sound '" + name + "' not found bitch");
			return;
		}

		if (randomizePitch) {
			// Random.value in [0,1] gives an offset in [-0.05, 0.05], so a base pitch of 1.0 plays
			// at 0.95 to 1.05; starting from the base pitch keeps offsets from adding up over
			// calls.
			sound.source.pitch = sound.pitch + (UnityEngine.Random.value * 0.1f - 0.05f);
		} else {
			sound.source.pitch = sound.pitch;
		}
		sound.source.volume = sound.volume * volumeMultiplier;
		sound.source.Play();
	}

	public void Stop(string name)
	{
		Sound sound = Array.Find(soundCollection.sounds, s => s.name.Equals(name));
		sound.source.Stop();
	}
}
