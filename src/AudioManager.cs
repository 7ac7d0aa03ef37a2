using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager _instance;

	public AudioSource musicSource;
	public AudioSource effectSource;

	public AudioClip musicClip;
	public AudioClip coinClip;
	public AudioClip collisionClip;
	/// <summary>
	/// One clip a streak length; longer streaks play the last.
	/// </summary>
	public AudioClip[] ringClips;

	void Awake()
	{
		_instance = this;
	}

	public void DealyStart()
	{
		Invoke("PlayMusic", 0.2f);
	}

	void PlayMusic()
	{
		musicSource.clip = musicClip;
		musicSource.Play();
	}

	public void Play_Effect_RingEffect(int sequence)
	{
		effectSource.PlayOneShot(ringClips[System.Math.Min(sequence, ringClips.Length - 1)]);
	}

	public void Play_Effect_CoinEffect()
	{
		effectSource.PlayOneShot(coinClip);
	}

	public void Play_Effect_Collision()
	{
		effectSource.PlayOneShot(collisionClip);
	}

	public void PauseGameClip()
	{
		musicSource.Pause();
	}
}
