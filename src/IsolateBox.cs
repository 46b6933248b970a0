/*
 * Adds float amounts per mineral into a 100-slot array indexed by the id's integer value.
 */
using UnityEngine;

public class IsolateBox : MonoBehaviour {
	
	private float[] mineralAmount = new float[100];
	
	public void fillIsolate(ENUM.MineralId id, float amount){
		mineralAmount[(int)id] += amount;
	}
}
