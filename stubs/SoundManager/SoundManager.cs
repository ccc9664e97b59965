// Plain stand-in for the SoundManager plug-in: it plays nothing, and keeps the music playing,
// its volume and pitch, and the last sound effect.
using System;
using UnityEngine;

public enum SoundDuckingSetting { DoNotDuck }

public class SoundManager {

	public static SoundManager Instance = new SoundManager();
	public static AudioClip music;
	public static float musicVolume = 1f;
	public static float musicPitch = 1f;
	public static string lastEffect;
	public float crossDuration;

	static SoundManager() {
		FrameRunner.onReset += () => {
			Instance = new SoundManager();
			music = null;
			musicVolume = musicPitch = 1f;
			lastEffect = null;
		};
	}

	public static void Play(AudioClip clip, bool loop) {
		music = clip;
	}

	public static void PlayImmediately(AudioClip clip, bool loop) {
		music = clip;
	}

	public static void SetVolumeMusic(float volume) {
		musicVolume = volume;
	}

	public static void SetPitchMusic(float pitch) {
		musicPitch = pitch;
	}

	public static AudioClip Load(string clipName) {
		return new AudioClip { name = clipName };
	}

	public static void PlaySFX(string clipName, bool loop, float delay, float volume, float pitch = 1f, Vector3 location = default(Vector3), Action runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck) {
		lastEffect = clipName;
	}

	public static void PlaySFX(GameObject source, AudioClip clip, bool loop, float volume, float pitch, float duration, Action runOnEndFunction, SoundDuckingSetting duckingSetting) {
		lastEffect = clip.name;
	}

	public static void StopSFX() {
		lastEffect = null;
	}
}
