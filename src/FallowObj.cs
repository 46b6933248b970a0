/*
 * Each frame, places this object over aimObj by projecting the target through the main camera's
 * viewport into the GUI camera's world space.
 */
using UnityEngine;

public class FallowObj : MonoBehaviour {
	
	public Camera mainCam;
	public Camera guiCam;
	
	public GameObject aimObj;
	// Use this for initialization
	void Start () {
		if (mainCam==null)
		mainCam=Camera.main;
		if (guiCam==null)
		guiCam=UIparent.getInstance().gui_Cam;
	}
	
	public void setAimObject(GameObject obj)
	{
		this.aimObj=obj;
	}
	
	// Update is called once per frame
	void Update () {
		// aimObj must be set, in the inspector or through setAimObject, before the first Update; z
		// is zeroed to keep the object flat.
		Vector3 pos=guiCam.ViewportToWorldPoint(mainCam.WorldToViewportPoint(aimObj.transform.position));
		pos.z=0;
		this.transform.position=pos;
	}
}
