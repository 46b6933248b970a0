using UnityEngine;

public class cloudMove : MonoBehaviour {
	private float speed = 0.3f;
	// Use this for initialization
	void Start () {
		// Each cloud gets its own speed between 0.1 and 0.3 units per second.
		speed = Random.Range(0.1f,0.3f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(-Time.deltaTime*speed,0,0);
		
		// Past x=-5 it reappears at x=15.
		if (transform.position.x < -5f)
		transform.position = new Vector3(15f,transform.position.y,transform.position.z);
	}
}
