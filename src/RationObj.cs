using UnityEngine;

public class RationObj : MonoBehaviour {
	public float xSpd = 0;
	public float ySpd = 0;
	public float zSpd = 0;
	// Update is called once per frame
	void Update () {
		// Speeds are degrees per second on each axis; zero leaves that axis still.
		transform.Rotate(Time.deltaTime*xSpd,Time.deltaTime*ySpd,Time.deltaTime*zSpd);
	}
}
