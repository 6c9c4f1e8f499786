// Stand-in for Unity's physics, audio, animation and camera components, and the small types beside them:
// only the members that the scripts call. Nothing is simulated or heard; the state is kept. Not Unity's code.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float drag, mass = 1f;
		public bool isKinematic;

		public void AddForce(Vector3 force) => velocity += force / mass;
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>Built by the host from the other body's Collider.</summary>
	public class Collision
	{
		public Collision(Collider other) => collider = other;
		public Collider collider { get; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void PlayOneShot(AudioClip oneShot) => isPlaying = true;
	}

	public class AudioListener : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Animation : Behaviour
	{
		string playing;

		public void Play(string animation) => playing = animation;
		public bool IsPlaying(string animation) => playing == animation;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	/// <summary>Kept in memory for the process.</summary>
	public static class PlayerPrefs
	{
		static readonly System.Collections.Generic.Dictionary<string, int> ints = new System.Collections.Generic.Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	/// <summary>Scenes are not written: loading one records its name.</summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) => loadedLevelName = name;
	}

	/// <summary>There is no touch screen.</summary>
	public static class Input
	{
		public static int touchCount => 0;
	}

	/// <summary>The log goes to .NET's trace listeners, as Unity's goes to its console.</summary>
	public static class Debug
	{
		public static void Log(object message) => System.Diagnostics.Trace.WriteLine(message);
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}

	public class Text : Behaviour
	{
		public string text;
	}
}
