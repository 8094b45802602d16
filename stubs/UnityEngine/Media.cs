// Stand-in for the Unity engine's animation, sound, screen, input, time, preferences and levels: each
// records what the scripts ask of it where a host can read it; nothing is shown or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2 }

	public enum PlayMode { StopAll = 4 }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float length;
	}

	// One layer: the clip last played or cross-faded is the one playing.
	public class Animation : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		[field: NonSerialized]
		public string playing { get; private set; }

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state)) states[name] = state = new AnimationState();
				return state;
			}
		}

		public void Play(string animation) => playing = animation;
		public void Play(string animation, PlayMode mode) => playing = animation;
		public void CrossFade(string animation) => playing = animation;
		public void CrossFade(string animation, float fadeLength) => playing = animation;

		public void Stop(string name) { if (playing == name) playing = null; }

		public bool IsPlaying(string name) => playing == name;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public float minDistance = 1;

		[NonSerialized] public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play() => played.Add(clip);
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			AudioSource source = new GameObject("One shot audio").AddComponent<AudioSource>();
			source.transform.position = position;
			source.clip = clip;
			source.Play();
		}
	}

	// Each frame's OnGUI pass draws a new screen; GUI coordinates start at the top left.
	public static class GUI
	{
		public static List<(object drawn, Rect rect)> screen = new List<(object drawn, Rect rect)>();
		internal static Vector2? click;

		public static void Click(float x, float y) => click = new Vector2(x, y);

		public static void DrawTexture(Rect position, Texture image) => screen.Add((image, position));

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			screen.Add((style, position));
			return click is Vector2 point && position.Contains(point);
		}
	}

	public static class Input
	{
		public static bool anyKeyDown { get; internal set; }

		public static void PressKey() => anyKeyDown = true;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();

		public static string GetString(string key) => store.TryGetValue(key, out object value) && value is string s ? s : "";
		public static void SetString(string key, string value) => store[key] = value;
		public static int GetInt(string key) => store.TryGetValue(key, out object value) && value is int i ? i : 0;
		public static void SetInt(string key, int value) => store[key] = value;
	}

	// There are no scene files: loading a level changes loadedLevel and the objects stay.
	public static class Application
	{
		public static int loadedLevel { get; private set; }

		public static readonly List<int> loads = new List<int>();

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loads.Add(index);
		}

		internal static void Reset()
		{
			loadedLevel = 0;
			loads.Clear();
		}
	}
}
