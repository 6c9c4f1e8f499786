using UnityEngine;

public class AudioScript : MonoBehaviour
{
	public AudioClip bgMusic;

	public AudioClip buttonClick;

	public AudioClip machinegun;

	private AudioSource bgMusicAudioSource;

	private AudioSource buttonClickSource;

	private void Start()
	{
	}

	/// <summary>
	/// Each call adds another AudioSource component to this object, so call it once per clip.
	/// </summary>
	private AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
	{
		AudioSource audioSource = base.gameObject.AddComponent<AudioSource>();
		audioSource.clip = clip;
		audioSource.loop = loop;
		audioSource.playOnAwake = playAwake;
		audioSource.volume = vol;
		return audioSource;
	}

	/// <summary>
	/// Built in Awake so the source exists before any other script's Start can click.
	/// </summary>
	private void Awake()
	{
		buttonClickSource = getAudioSource(buttonClick, false, false, 1f);
	}

	public void playMusic(int animation)
	{
	}

	public void playButtonClickSound()
	{
		// Gunfire below ignores this flag.
		if (StaticVariables.soundsEnabled)
		{
			buttonClickSource.Play();
		}
	}

	public void ShootSound()
	{
		base.audio.PlayOneShot(machinegun);
	}
}
