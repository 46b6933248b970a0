using UnityEngine;

public class move : MonoBehaviour {
	
	public Vector3 direct;
	
	public float speed=1;
	


	// Update is called once per frame
	void Update () {
	

		// Moves along direct scaled by speed per second, in local space.
		transform.Translate(direct.x*speed*Time.deltaTime,direct.y*speed*Time.deltaTime,direct.z*speed*Time.deltaTime);
	}
}
