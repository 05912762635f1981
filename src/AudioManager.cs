/*
 * Plays one of two clips as a one-shot sound: index 0 for coins and index 1 for power-ups.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
		public AudioClip[] _audio = new AudioClip[2];

		public void CollectCoinSound()
		{
				audio.PlayOneShot(_audio[0]);
		}

		public void PowerUpSound()
		{
				audio.PlayOneShot(_audio[1]);
		}
}
