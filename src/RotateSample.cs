using UnityEngine;

/// <summary>
/// RotateBy counts in full turns, so .25 swings a quarter turn on x and back.
/// </summary>
public class RotateSample : MonoBehaviour 
{
	//this script shows off some simple iTween calls
	
	void Start()
	{
		//you can use this to call a certain function in this case you call RotateBy
		iTween.RotateBy(gameObject, iTween.Hash("x",.25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
