/*
 * Each call to next shows the next talk object alone. One call past the last tells the UFO the
 * talk has ended and destroys this object.
 */
using UnityEngine;

public class UFOTalkAni : MonoBehaviour {
	public GameObject[] talk;
	public UFO_UnderGround ufo;
	/// <summary>
	/// Starts at 1, so talk[0] is assumed already visible. With three talks, calls show 1, then 2,
	/// then end.
	/// </summary>
	private int nextTalk = 1;
	public void next()
	{
		if(nextTalk < talk.Length)
		{
			showTalk(nextTalk);

		}else if (nextTalk == talk.Length)
		{
			ufo.TalkEnd();
			Destroy(gameObject);
		}
		nextTalk++;
	}
	
	private void showTalk(int n)
	{
		for(int i = 0; i<talk.Length; i++)
		{
			talk[i].SetActive(false);
		}
		talk[n].SetActive(true);
	}
}
