// Stand-in for the Unity engine (UnityEngine): renderers, text, sound and the log. This stand-in is the
// sound device: each shot played is written as a line to Engine.log, as is each Debug message.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip _clip)
		{
			PlayOneShot(_clip, 1);
		}

		public void PlayOneShot(AudioClip _clip, float _volume)
		{
			Engine.log.Add(FormattableString.Invariant($"sound: {gameObject.name} plays {_clip.name} at volume {_volume}"));
		}

		public void Stop()
		{
			Engine.log.Add($"sound: {gameObject.name} stops");
		}
	}

	public static class Debug
	{
		public static void Log(object _message)
		{
			Engine.log.Add("log: " + _message);
		}

		public static void LogWarning(object _message)
		{
			Engine.log.Add("warning: " + _message);
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type _type)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
