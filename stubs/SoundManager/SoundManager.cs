// Plain stand-in for the SoundManager plug-in: it plays nothing, and keeps the music's volume.
using System;
using UnityEngine;

public enum SoundDuckingSetting { DoNotDuck }

public class SoundManager {

	public static SoundManager Instance = new SoundManager();
	public static float musicVolume = 1f;
	public float crossDuration;

	static SoundManager() {
		FrameRunner.onReset += () => {
			Instance = new SoundManager();
			musicVolume = 1f;
		};
	}

	public static void Play(AudioClip clip, bool loop) {
	}

	public static void PlayImmediately(AudioClip clip, bool loop) {
	}

	public static void SetVolumeMusic(float volume) {
		// This only stores the value; unlike in the plug-in, no playing music changes volume.
		musicVolume = volume;
	}

	public static void SetPitchMusic(float pitch) {
	}

	public static AudioClip Load(string clipName) {
		return new AudioClip { name = clipName };
	}

	public static void PlaySFX(string clipName, bool loop, float delay, float volume, float pitch = 1f) {
	}

	public static void PlaySFX(GameObject source, AudioClip clip, bool loop, float volume, float pitch, float duration, Action runOnEndFunction, SoundDuckingSetting duckingSetting) {
	}

	public static void StopSFX() {
	}
}
