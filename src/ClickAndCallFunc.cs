/*
 * Runs the EventDelegate set on this component when the object is clicked.
 */
using UnityEngine;

public class ClickAndCallFunc : MonoBehaviour {

	public EventDelegate callback;

	void OnMouseUpAsButton(){
		callback.Execute();
	}


}
