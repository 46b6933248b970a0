using UnityEngine;

public class Test : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	void s(ref int s){
		int i =4;
		s = i;
	}
}
