/*
 * Moves the object along its local x each frame and wraps it to the opposite bound once it passes
 * xl moving left or xr moving right.
 */
using UnityEngine;

public class MoveLinearInScreen : MonoBehaviour {
	
	public float velocity;
	public float xl = -1;
	public float xr = 13;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(velocity*Time.deltaTime,0,0);
		// The velocity sign check keeps an object that starts outside the band, but is heading
		// back in, from being teleported.
		if (transform.position.x<xl&&velocity<0)
		transform.position=new Vector3(xr,transform.position.y,transform.position.z);
		else if (transform.position.x>xr&&velocity>0)
		transform.position=new Vector3(xl,transform.position.y,transform.position.z);
	}
}
