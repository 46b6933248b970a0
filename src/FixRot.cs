using UnityEngine;

/// <summary>
/// Sets the same world rotation every frame, whatever the parent's rotation does.
/// </summary>
public class FixRot : MonoBehaviour {
	public Vector3 v;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.eulerAngles = v;
	}
}
