using UnityEngine;

public class Frame_Miner_vibra : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update () {
	}
}
