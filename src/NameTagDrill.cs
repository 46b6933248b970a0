/*
 * Inspector data for a drill: a hidden id, a Korean name and an explanation that defaults to
 * empty.
 */
using UnityEngine;

public class NameTagDrill : MonoBehaviour {

	[HideInInspector]
	public ENUM.DrillId id;

	public string NameOfKorea;

	public string Explain = string.Empty;
}
