// Stand-in for the Unity player loop and its renderer: it reads the player's typed commands,
// runs fixed-step frames, feeds taps, keys, slides and drags to the game as input, and `look`
// prints what is on screen (the texts of active labels and text meshes, and the path of every
// active thing the player can tap).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static partial class Engine
	{
		public const string Commands =
			"look                 what is on screen: texts, and [tap] on what can be tapped\n" +
			"tap PATH             tap a button or an object\n" +
			"wait SECONDS         let the game run\n" +
			"slide PATH VALUE     move a slider to VALUE (0 to 1)\n" +
			"key NAME             hold a key for one frame (UpArrow, DownArrow, P, Mouse0)\n" +
			"drag DY              drag a finger DY pixels up the screen and let go\n" +
			"quit                 leave the game\n";

		static readonly StringBuilder screen = new StringBuilder();

		/// <summary>
		/// A line for the player's screen: toasts, sounds, ads, the store.
		/// </summary>
		internal static void Show(string line) { screen.Append(line).Append('\n'); }

		static string TakeScreen()
		{
			string s = screen.ToString();
			screen.Clear();
			return s;
		}

		/// <summary>
		/// Loads scene 0, runs its first frame and then plays the commands read from input until
		/// quit or the end of input; quitting saves PlayerPrefs.
		/// </summary>
		public static void Run(TextReader input, TextWriter output)
		{
			output.Write("Commands:\n" + Commands);
			LoadScene(0);
			Frame(null);
			output.Write(TakeScreen());
			string line;
			while (!quitRequested && (line = input.ReadLine()) != null)
			{
				output.Write(Command(line));
				output.Flush();
			}
			Quit();
		}

		/// <summary>
		/// Carries out one command and returns what it put on the player's screen.
		/// </summary>
		public static string Command(string line)
		{
			string[] word = line.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			string rest = word.Length > 1 ? word[1].Trim() : string.Empty;
			switch (word.Length == 0 ? string.Empty : word[0])
			{
				case "":
					break;
				case "look":
					Look();
					break;
				case "tap":
					Tap(rest);
					break;
				case "wait":
					int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Step);
					for (int i = 0; i < frames && !quitRequested; i++) Frame(null);
					break;
				case "slide":
					int cut = rest.LastIndexOf(' ');
					Slide(rest.Substring(0, cut), float.Parse(rest.Substring(cut + 1), CultureInfo.InvariantCulture));
					break;
				case "key":
					Input.Hold((KeyCode)Enum.Parse(typeof(KeyCode), rest));
					Frame(null);
					break;
				case "drag":
					float dy = float.Parse(rest, CultureInfo.InvariantCulture);
					Input.SetTouch(new Touch { deltaPosition = new Vector2(0, dy), phase = TouchPhase.Moved });
					Frame(null);
					Input.SetTouch(new Touch { phase = TouchPhase.Ended });
					Frame(null);
					break;
				case "quit":
					quitRequested = true;
					break;
				default:
					Show("Commands:\n" + Commands);
					break;
			}
			return TakeScreen();
		}

		static void Tap(string path)
		{
			GameObject go = FindPath(path);
			if (go == null || !go.activeInHierarchy || !Tappable(go))
			{
				Show("nothing to tap at " + path);
				return;
			}
			Input.Hold(KeyCode.Mouse0);
			Frame(delegate
			{
				UIButton button = go.GetComponent<UIButton>();
				if (button != null && button.enabled && button.isEnabled) EventDelegate.Execute(button.onClick);
				foreach (string message in new string[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed) Send((MonoBehaviour)c, message, null);
			});
		}

		static void Slide(string path, float value)
		{
			GameObject go = FindPath(path);
			UISlider slider = go == null ? null : go.GetComponent<UISlider>();
			if (slider == null || !go.activeInHierarchy)
			{
				Show("no slider at " + path);
				return;
			}
			Frame(delegate { slider.value = value; });
		}

		static bool Tappable(GameObject go)
		{
			if (go.GetComponent<UIButton>() != null) return true;
			foreach (Component c in go.components)
				if (HasMessage(c, "OnMouseUpAsButton") || HasMessage(c, "OnMouseDown") || HasMessage(c, "OnMouseUp")) return true;
			return false;
		}

		static List<Transform> Roots()
		{
			List<Transform> roots = new List<Transform>();
			foreach (GameObject go in Live())
				if (go.transform.parent == null) roots.Add(go.transform);
			return roots;
		}

		/// <summary>
		/// The path segments of siblings: the names from the scene root joined by '/'; where
		/// siblings share a name, each gets [k], counting from 1.
		/// </summary>
		static string[] Segments(List<Transform> siblings)
		{
			Dictionary<string, int> count = new Dictionary<string, int>(), seen = new Dictionary<string, int>();
			foreach (Transform s in siblings)
			{
				int n;
				count.TryGetValue(s.gameObject.name, out n);
				count[s.gameObject.name] = n + 1;
			}
			string[] names = new string[siblings.Count];
			for (int i = 0; i < names.Length; i++)
			{
				string name = siblings[i].gameObject.name;
				int k;
				seen.TryGetValue(name, out k);
				seen[name] = ++k;
				names[i] = count[name] > 1 ? name + "[" + k + "]" : name;
			}
			return names;
		}

		/// <summary>
		/// A segment without [k] means the first of that name.
		/// </summary>
		internal static GameObject FindPath(string path)
		{
			List<Transform> level = Roots();
			Transform found = null;
			foreach (string segment in path.Split('/'))
			{
				string name = segment;
				int k = 1, open = segment.LastIndexOf('[');
				if (open > 0 && segment.EndsWith("]") && int.TryParse(segment.Substring(open + 1, segment.Length - open - 2), out k))
					name = segment.Substring(0, open);
				else k = 1;
				found = null;
				foreach (Transform t in level)
					if (t.gameObject.name == name && --k == 0) { found = t; break; }
				if (found == null) return null;
				level = found.children;
			}
			return found == null ? null : found.gameObject;
		}

		static void Look()
		{
			Camera main = Camera.main;
			List<Transform> roots = Roots();
			string[] names = Segments(roots);
			for (int i = 0; i < roots.Count; i++) Walk(roots[i], names[i], main);
		}

		static void Walk(Transform t, string path, Camera main)
		{
			GameObject go = t.gameObject;
			if (!go.active) return;
			if (OnScreen(go, main))
			{
				StringBuilder line = new StringBuilder();
				UIButton button = go.GetComponent<UIButton>();
				if (Tappable(go)) line.Append(button != null && !button.isEnabled ? " [off]" : " [tap]");
				UILabel label = go.GetComponent<UILabel>();
				if (label != null && label.enabled && label.text.Length > 0) line.Append(" \"").Append(label.text).Append('"');
				TextMesh mesh = go.GetComponent<TextMesh>();
				if (mesh != null && mesh.text.Length > 0) line.Append(" \"").Append(mesh.text).Append('"');
				if (line.Length > 0) Show(path + line);
			}
			List<Transform> children = new List<Transform>(t.children);
			string[] names = Segments(children);
			for (int i = 0; i < children.Count; i++) Walk(children[i], path + "/" + names[i], main);
		}

		/// <summary>
		/// GUI (under a camera other than the main one, or an NGUI widget or button) is on screen
		/// while its camera is enabled; a world object only inside the main camera's view.
		/// </summary>
		static bool OnScreen(GameObject go, Camera main)
		{
			if (!InClip(go)) return false;
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				Camera c = t.GetComponent<Camera>();
				if (c != null && c != main) return c.enabled;
			}
			if (main == null || go.GetComponent<UIWidget>() != null || go.GetComponent<UIButton>() != null) return true;
			Vector3 v = main.WorldToViewportPoint(go.transform.position);
			return v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
		}

		/// <summary>
		/// Inside a scroll view with a clip size, as in NGUI's clipping panel, only what lies in the
		/// window around the view is seen.
		/// </summary>
		static bool InClip(GameObject go)
		{
			for (Transform t = go.transform.parent; t != null; t = t.parent)
			{
				UIScrollView view = t.GetComponent<UIScrollView>();
				if (view == null || view.clipSize.x == 0) continue;
				Vector3 d = go.transform.position - t.position;
				return Mathf.Abs(d.x) <= view.clipSize.x / 2 && Mathf.Abs(d.y) <= view.clipSize.y / 2;
			}
			return true;
		}
	}
}
