/*
 * Plays background music, button clicks and a gunfire clip, each only while the shared
 * soundsEnabled flag is set. Awake adds two AudioSource components: a looping one for music and a
 * non-looping one for clicks. Gunfire goes through the object's existing audio component with
 * PlayOneShot, so shots can overlap.
 */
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
	/// Each call adds a new AudioSource component to this GameObject, so every clip gets its own
	/// source.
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
	/// Built in Awake so the sources exist before any other script's Start can click or play music.
	/// </summary>
	private void Awake()
	{
		buttonClickSource = getAudioSource(buttonClick, false, false, 1f);
		bgMusicAudioSource = getAudioSource(bgMusic, true, false, 1f);
	}

	public void playMusic(int animation)
	{
		if (StaticVariables.soundsEnabled)
		{
			bgMusicAudioSource.Play();
		}
	}

	public void playButtonClickSound()
	{
		if (StaticVariables.soundsEnabled)
		{
			buttonClickSource.Play();
		}
	}

	public void ShootSound()
	{
		if (StaticVariables.soundsEnabled)
		{
			base.audio.PlayOneShot(machinegun);
		}
	}
}
