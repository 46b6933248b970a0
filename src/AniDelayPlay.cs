/*
 * Holds the object's Animator and legacy Animation off at start, then after delay seconds
 * re-enables whichever is present and plays the Animation's default clip.
 */
using UnityEngine;
using System.Collections;

public class AniDelayPlay : MonoBehaviour {
	public float delay;
	void Start () {
		if (GetComponent<Animator>()!=null)
			GetComponent<Animator>().enabled = false;
		if (GetComponent<Animation>()!=null)
			GetComponent<Animation>().enabled = false;
		// The coroutine is started by its name string, so renaming anistart leaves nothing
		// running.
		StartCoroutine("anistart");
	}
	
	IEnumerator anistart()
	{
		yield return new WaitForSeconds(delay);
		if (GetComponent<Animator>()!=null)
			GetComponent<Animator>().enabled = true;
		if (GetComponent<Animation>()!=null)
			{
			GetComponent<Animation>().enabled = true;
			GetComponent<Animation>().Play();
			Debug.Log("sdfsdf");
		}
	}
}
