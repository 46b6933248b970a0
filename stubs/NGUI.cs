// Stand-in for the NGUI plug-in: widgets (UIWidget, UILabel, UISprite), UIGrid, UIButton,
// UIProgressBar, UISlider, UIScrollView, the tweeners (UITweener, TweenColor), NGUITools and
// EventDelegate. Global namespace, as in a Unity project. Nothing is drawn: the player loop's
// `look` reads the labels and buttons.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int height = 100;
	public int depth;
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

/// <summary>
/// Lays its active children out in one column, cellHeight apart.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100f;

	public void Reposition()
	{
		int row = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeSelf) continue;
			child.localPosition = new Vector3(0, -cellHeight * row++, 0);
		}
	}
}

/// <summary>
/// A tap on an enabled button runs its onClick list.
/// </summary>
public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	[SerializeField] bool mIsEnabled = true;

	public bool isEnabled
	{
		get { return mIsEnabled; }
		set { mIsEnabled = value; }
	}
}

public class UIProgressBar : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue;

	/// <summary>
	/// A new value runs the onChange list.
	/// </summary>
	public float value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollView : MonoBehaviour
{
	/// <summary>
	/// The window of the view's clipping panel, centred on the view; `look` shows only what lies
	/// inside it. Zero clips nothing.
	/// </summary>
	public Vector2 clipSize;

	public void ResetPosition() { }
}

public class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style;
	public float duration = 1f;
	[SerializeField] protected float factor;

	public void ResetToBeginning()
	{
		factor = 0;
		Sample();
	}

	protected virtual void Sample() { }

	void Update()
	{
		factor += Time.deltaTime / duration;
		if (factor > 1 && style != Style.Once) factor -= 1;
		Sample();
	}
}

/// <summary>
/// Moves the color of the widget on its object from `from` to `to`.
/// </summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void Sample()
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, factor);
	}
}

public static class NGUITools
{
	/// <summary>
	/// Instantiates the prefab under parent with local position zero, no rotation and scale one.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	/// <summary>
	/// Raises the depth of every widget under go by adjustment.
	/// </summary>
	public static int AdjustDepth(GameObject go, int adjustment)
	{
		Stack<Transform> stack = new Stack<Transform>();
		stack.Push(go.transform);
		while (stack.Count > 0)
		{
			Transform t = stack.Pop();
			UIWidget w = t.GetComponent<UIWidget>();
			if (w != null) w.depth += adjustment;
			for (int i = 0; i < t.childCount; i++) stack.Push(t.GetChild(i));
		}
		return adjustment;
	}
}

/// <summary>
/// A call kept for later: a callback, or a target script and the name of one of its public methods
/// as the inspector sets it.
/// </summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[NonSerialized] Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
		mTarget = call.Target as MonoBehaviour;
		mMethodName = call.Method.Name;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public MonoBehaviour target { get { return mTarget; } }

	internal EventDelegate CopyFor(MonoBehaviour newTarget)
	{
		if (mCallback != null && ReferenceEquals(newTarget, mTarget)) return new EventDelegate(mCallback);
		return new EventDelegate(newTarget, mMethodName);
	}

	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (mTarget == null) return false;
		MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
		try { m.Invoke(mTarget, null); }
		catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}
