/*
 * Moves the object along its local x and, after it passes world x 100, sets it to 170.2 left of
 * pivotObj's x, keeping y and z.
 */
using UnityEngine;

public class moveVolcano : MonoBehaviour {
	public Transform pivotObj;
	public float speed=1;
	
	// Update is called once per frame
	void Update () {
		transform.Translate(speed*Time.deltaTime,0,0);			
		if (transform.position.x>100)
			{transform.position=new Vector3(pivotObj.position.x-(170.2f),transform.position.y,transform.position.z);}
	}
}
