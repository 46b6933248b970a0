using UnityEngine;
using System.Collections;

/// <summary>
/// Holds animations off at start and turns them on after a random delay, so copies of the same
/// object do not move in step.
/// </summary>
public class AnimationAdjust : MonoBehaviour {
	public float maxDelay = 0.6f;
	public float speed = 1.0f;
	public Animator ani;

	public Animation ani2;

	// Use this for initialization
	void Start () {
		setSpeed (speed);
		if(ani != null)
		{
			ani.enabled = false;	
		}

		if(ani2 != null)
		{
			ani2.enabled = false;	
		}

		StartCoroutine ("randomStartAni");

	}

	IEnumerator randomStartAni()
	{
		yield return new WaitForSeconds (Random.Range (0.0f, maxDelay));

		if(ani != null)
		{
			ani.enabled = true;	
		}
		if(ani2 != null)
		{
			ani2.enabled = true;	
		}

	}

	public void setSpeed(float speedOfSec)
	{
		if (ani == null) {
						return;
				}
		ani.speed = speedOfSec;
		speed = speedOfSec;
	}

	public void stopAnimation()
	{
		StartCoroutine ("stopani");

	}

	/// <summary>
	/// Stopping waits 0.2 seconds. The speed is set to 0 but stays in the speed field, so
	/// playAnimation can restore it.
	/// </summary>
	IEnumerator stopani()
	{
		yield return new WaitForSeconds (0.2f);
		if (ani != null) {
			ani.enabled = false;
			ani.speed = 0;
		}
		if(ani2 != null)
		{
			ani2.enabled = false;	
		}
	}

	/// <summary>
	/// Each restart drops a stop still waiting, disables the animators again and waits a new random
	/// delay before turning them back on.
	/// </summary>
	public void playAnimation()
	{
		StopCoroutine ("stopani");
		if (ani != null) {
			ani.enabled = false;
			ani.speed = speed;
		}
		if(ani2 != null)
		{
			ani2.enabled = false;	
		}
		StartCoroutine ("randomStartAni");
	}
}
