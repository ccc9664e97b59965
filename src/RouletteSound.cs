/*
 * Plays the roulette tick sound when a 2D collider enters.
 */
using UnityEngine;

public class RouletteSound : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D col)
	{
		SoundManager.PlaySFX("RouletteTic", false, 0, GameManager.Instance.sound, float.MaxValue);
	}
}
