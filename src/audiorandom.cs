/*
 * Every frame, starts a random clip from the array once the audio source is silent, chaining clips
 * back to back.
 */
using UnityEngine;

public class audiorandom : MonoBehaviour
{
	public AudioClip[] sounds;

	public void PlayRandom()
	{
		if (audio.isPlaying) return;  // Only play next sound if audio is not playing
		audio.clip = sounds[UnityEngine.Random.Range(0, sounds.Length)];  // get next sound from sounds array
		audio.Play();  // Play sound
	}

	public void Start()
	{

	}

	public void Update()
	{
		PlayRandom();
	}
}
