using System.Reflection;
using UnityEngine;

/// <summary>
/// What the editor would do for a scene: objects, components, inspector values, button wiring
/// and placeholder art.
/// </summary>
public static class Make
{
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	public static GameObject At(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>
	/// A GUI root with its camera; the GUI goes under the returned camera object.
	/// </summary>
	public static GameObject Gui(out Camera camera)
	{
		GameObject root = Obj("UI Root");
		GameObject cam = Obj("Camera", root);
		camera = Add<Camera>(cam);
		return cam;
	}

	public static UILabel Label(GameObject parent, string name, string text = "", bool active = true)
	{
		UILabel label = Add<UILabel>(Obj(name, parent, active));
		label.text = text;
		return label;
	}

	public static UISprite Sprite(GameObject parent, string name, bool active = true)
	{
		return Add<UISprite>(Obj(name, parent, active));
	}

	/// <summary>
	/// A button with its caption, wired as the inspector wires onClick: target and method name.
	/// </summary>
	public static UIButton Button(GameObject parent, string name, string text, MonoBehaviour target, string method, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		UIButton button = Add<UIButton>(go);
		if (text != null) Add<UILabel>(go).text = text;
		if (target != null) button.onClick.Add(new EventDelegate(target, method));
		return button;
	}

	/// <summary>
	/// Sets a private [SerializeField] field, as the inspector can.
	/// </summary>
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	/// <summary>
	/// A placeholder clip whose events are (time, method) or (time, method, int argument).
	/// </summary>
	public static AnimationClip Clip(params object[] events)
	{
		AnimationClip clip = new AnimationClip();
		System.Collections.Generic.List<AnimationEvent> list = new System.Collections.Generic.List<AnimationEvent>();
		for (int i = 0; i < events.Length; i++)
		{
			AnimationEvent e = new AnimationEvent();
			e.time = System.Convert.ToSingle(events[i]);
			e.functionName = (string)events[++i];
			if (i + 1 < events.Length && events[i + 1] is int) e.intParameter = (int)events[++i];
			list.Add(e);
		}
		clip.events = list.ToArray();
		return clip;
	}
}
