// Plain stand-in for the Unity engine (not Unity itself): the components the game's scripts call.
// Each keeps readable what a player would see or hear, so a host can show it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1f;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		/// <summary>Every state played, in order.</summary>
		public readonly List<string> played = new List<string>();

		/// <summary>The state last played.</summary>
		public string state => played.LastOrDefault();

		public void Play(string stateName) => played.Add(stateName);

		/// <summary>Ends the recorder's playback mode, which this stand-in has none of; the state plays on.</summary>
		public void StopPlayback() { }

		public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;

		public void SetFloat(string name, float value) => floats[name] = value;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;
		/// <summary>Every clip played, in order.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) => played.Add(clip);

		public void Stop() => isPlaying = false;
	}

	public class Light : Behaviour
	{
		public Color color;
		public float intensity = 1f;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first camera on an active object tagged MainCamera.</summary>
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}
}
