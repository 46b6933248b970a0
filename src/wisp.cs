using UnityEngine;

/// <summary>
/// Holds the wisp's PlayerPrefs key, which FileManager.resetGame clears.
/// </summary>
public class wisp : MonoBehaviour {
	public static readonly string isFirst = "wispFirst";
}
