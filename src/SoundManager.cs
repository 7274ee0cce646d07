/*
 * Holds three clips and plays one of them on the attached AudioSource. Each play method first
 * stops the source and resets its pitch to 1, then plays its clip once.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	
	public AudioClip collision;
	public AudioClip winningSound;
	public AudioClip failSound;

	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
	void PlayCollisionAudio()
	{
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().pitch=1;
		GetComponent<AudioSource>().PlayOneShot(collision);
	}

	void PlayWinningAudio()
	{
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().pitch=1;
		GetComponent<AudioSource>().PlayOneShot(winningSound);
	}

	void PlayFailAudio()
	{
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().pitch=1;
		GetComponent<AudioSource>().PlayOneShot(failSound);
	}
}
