// Stand-in for Unity's built-in components and assets: Camera (orthographic, for Camera.main and
// the viewport conversions), TextMesh, Sprite, SpriteRenderer, AudioClip, AudioSource,
// AudioListener, ParticleSystem, Animation, and Animator with placeholder clips whose events it
// sends to its object's scripts while it is enabled; plus the immediate-mode GUI calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum DepthTextureMode { None = 0, Depth = 1 }

	/// <summary>
	/// Orthographic: it sees orthographicSize units up and down from its position and
	/// orthographicSize * aspect units to each side.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 9f;
		public float aspect = 0.625f;
		public DepthTextureMode depthTextureMode;

		/// <summary>
		/// The first enabled camera on an active object tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Live())
					if (go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	/// <summary>
	/// Blank art: a sprite is only its name.
	/// </summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	/// <summary>
	/// Blank sound: a clip is only its name.
	/// </summary>
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>
	/// The speaker's stand-in: a sound played while the listener's volume is up shows as a
	/// "[sound] name" line on the player's screen.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public void PlayOneShot(AudioClip sound)
		{
			if (enabled && AudioListener.volume > 0 && sound != null) Engine.Show("[sound] " + sound.name);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class ParticleSystem : Component
	{
		public void Emit(int count) { }
	}

	/// <summary>
	/// Legacy animation with a blank clip: playing it changes nothing that can be seen.
	/// </summary>
	public class Animation : Behaviour
	{
		public bool Play() { return true; }
		public void Stop() { }
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public int intParameter;
		public string stringParameter;
	}

	/// <summary>
	/// A placeholder clip: no curves, only the events on its timeline.
	/// </summary>
	public class AnimationClip : Object
	{
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	/// <summary>
	/// Plays its clip once while enabled (disabling pauses it, enabling goes on from there) and
	/// sends each event's method, with its argument, to the scripts on its object.
	/// </summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public AnimationClip clip;
		[SerializeField] float playTime;
		[SerializeField] int nextEvent;

		void Update()
		{
			if (clip == null) return;
			playTime += Time.deltaTime * speed;
			while (enabled && nextEvent < clip.events.Length && clip.events[nextEvent].time <= playTime)
			{
				AnimationEvent e = clip.events[nextEvent++];
				object value = e.stringParameter != null ? (object)e.stringParameter : e.intParameter;
				gameObject.SendMessage(e.functionName, value);
				if (!enabled) playTime = e.time;
			}
		}
	}

	public static class GUI
	{
		public static Color color;
		public static bool Button(Rect position, string text) { return false; }
	}

	public static class GUILayout
	{
		public static void Label(string text) { }
		public static bool Button(string text) { return false; }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}
}
