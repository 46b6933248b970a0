/*
 * Shows when the rewarded ad can be watched. Each frame it reads the countdown from waitTimeAds
 * and splits it into minutes and seconds. At zero it shows the ad button and a money amount based
 * on depth; otherwise it shows the wait. ShowAds restarts the countdown.
 */
using UnityEngine;

public class panel_questAds : MonoBehaviour
{

    public UILabel label_remainTime;
    public GameObject btn_ads;
    public UILabel label_money;


    private void Update()
    {
        int remainTime = waitTimeAds.Instance.getRemainTime();
        Debug.Log(remainTime);
        // Example: 185 seconds left gives 3 minutes and 5 seconds.
        int m = remainTime / 60;
        int s = remainTime % 60;


        // Both are zero only when less than one second remains, because getRemainTime truncates to
        // whole seconds and never goes below zero.
        if (m == 0 && s == 0)
        {
            label_remainTime.text = "지금 광고를 시청이 가능합니다.";
            // Shows 36 percent of the depth reward: at depth 5 to 9 that is 6000 * 0.36 = 2160.
            label_money.text = ((int)(getReward()*0.36f)) + "";
            btn_ads.SetActive(true);
            return;
        }
        

        label_remainTime.text = m + "분 " + s + "초 후에 광고 시청이 가능합니다";
        btn_ads.SetActive(false);



    }

    public void ShowAds()
    {
        waitTimeAds.Instance.ResetWaitTime();
    }

    /// <summary>
    /// Picks the reward from depth bands whose upper bounds are exclusive; depth 100 or more gives
    /// the largest amount.
    /// </summary>
    private int getReward()
    {
        int reward=0;

        if(Earth.getInstance().getdepth()<5)
        {
            reward = 1000;
        }
        else if(Earth.getInstance().getdepth()<10)
        {
            reward = 6000;
        }
        else if (Earth.getInstance().getdepth() < 20)
        {
            reward = 25000;
        }
        else if (Earth.getInstance().getdepth() < 25)
        {
            reward = 40000;
        }
        else if (Earth.getInstance().getdepth() < 30)
        {
            reward = 100000;
        }
        else if (Earth.getInstance().getdepth() < 35)
        {
            reward = 200000;
        }
        else if (Earth.getInstance().getdepth() < 40)
        {
            reward = 1000000;
        }
        else if (Earth.getInstance().getdepth() < 45)
        {
            reward = 3000000;
        }
        else if (Earth.getInstance().getdepth() < 60)
        {
            reward = 10000000;
        }
        else if (Earth.getInstance().getdepth() < 70)
        {
            reward = 100000000;
        }
        else if (Earth.getInstance().getdepth() < 80)
        {
            reward = 1000000000;
        }
        else if (Earth.getInstance().getdepth() < 100)
        {
            reward = 2000000000;
        }
        else if (Earth.getInstance().getdepth() >= 100)
        {
            reward = 2100000000;
        }



        return reward;
    }

}
