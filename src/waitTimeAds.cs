/*
 * Ad cooldown timer. Update counts down from 300 seconds each frame, getRemainTime clamps the time
 * at zero and returns whole seconds, and ResetWaitTime starts the countdown again.
 */
using UnityEngine;

public class waitTimeAds : Singleton<waitTimeAds>
{
    float waitTime = 300f;

    float remainTime=300f;

	void Update() 
    {
        remainTime -= Time.deltaTime;
	}


    public int getRemainTime()
    {
        if (remainTime < 0)
            remainTime = 0;

        return (int)remainTime;
        
    }

    public void ResetWaitTime()
    {
        remainTime = waitTime;

    }

}
