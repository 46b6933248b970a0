using UnityEngine;

/// <summary>
/// This component has no behaviour yet.
/// </summary>
public class ClickAndOpenCargoPanel : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
}
