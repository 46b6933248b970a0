/*
 * Clicking the UFO starts its Animator and audio. Animation events then call TalkStart to pause
 * and begin a talk, TalkEnd to resume, and AnimationFinish to show the shop and re-enable
 * scrolling.
 */
using UnityEngine;

public class UFO_UnderGround : MonoBehaviour {
  
		
	void OnMouseUpAsButton()
	{
		GetComponent<Animator>().enabled = true;
		GetComponent<AudioSource>().enabled = true;
	}

	

	
	/// <summary>
	/// animation end callback
	/// </summary>
	public void AnimationFinish()
	{
		UFOShop.getInstance().UFOVisible();
		Scrolling.getInstance().scrollingAble();
		
	}
	
	//animation sequencce callback
	public void TalkStart()
	{
		GetComponent<Animator>().enabled = false;
		GetComponent<TalkEvent_Start>().TalStart();	
	}
	//animation sequencce callback
	public void TalkEnd()
	{
		GetComponent<Animator>().enabled = true;
	}

}
