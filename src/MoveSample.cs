using UnityEngine;

/// <summary>
/// Moves 2 units along x and back forever, starting after 0.1 seconds.
/// </summary>
public class MoveSample : MonoBehaviour 
{
	//this script shows off some simple iTween calls

	void Start()
	{
		//you can use this to call a certain function in this case you call MoveBy
		iTween.MoveBy(gameObject, iTween.Hash("x",2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
}
