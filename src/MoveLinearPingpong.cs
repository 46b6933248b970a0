using UnityEngine;

public class MoveLinearPingpong : MonoBehaviour {
	
	public float velocity;
	public float xl = -1;
	public float xr = 13;
	public bool isRotani = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(velocity*Time.deltaTime,0,0);
		// Turning 180 on y flips local x, so Translate reverses while velocity keeps its sign;
		// with isRotani false it never turns. It turns only while still heading out of the bounds.
		if (transform.position.x<xl&&transform.right.x*velocity<0)
		{
			if (isRotani)
			transform.Rotate(new Vector3(0,180,0));
		}
		else if (transform.position.x>xr&&transform.right.x*velocity>0)
		{
			if (isRotani)
			transform.Rotate (new Vector3(0,-180,0));
		}
	}
}
