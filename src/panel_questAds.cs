using UnityEngine;

public class panel_questAds : MonoBehaviour
{

    public UILabel label_remainTime;
    public GameObject btn_ads;
    public UILabel label_money;


    /// <summary>
    /// Polls the shared countdown every frame; the button shows only when it reaches zero.
    /// </summary>
    private void Update()
    {
        int remainTime = waitTimeAds.Instance.getRemainTime();
        Debug.Log(remainTime);
        int m = remainTime / 60;
        int s = remainTime % 60;


        // getRemainTime never returns below zero, so this is the point the ad becomes available.
        if (m == 0 && s == 0)
        {
            label_remainTime.text = "지금 광고를 시청이 가능합니다.";
            // The shown reward is 36% of the depth tier, e.g. depth 7 gives 6000 * 0.36 = 2160.
            label_money.text = ((int)(getReword()*0.36f)) + "";
            btn_ads.SetActive(true);
            return;
        }
        

        label_remainTime.text = m + "분 " + s + "초 후에 광고 시청이 가능합니다";
        btn_ads.SetActive(false);



    }

    /// <summary>
    /// Restarts the countdown only; this method grants nothing.
    /// </summary>
    public void ShowAds()
    {
        waitTimeAds.Instance.ResetWaitTime();
    }

    /// <summary>
    /// Maps depth to a flat reward by tier; every tier bound is exclusive, e.g. depth 5 is in the
    /// 6000 tier, and depth 100 or more gives 2100000000, just under int.MaxValue.
    /// </summary>
    private int getReword()
    {
        int reword=0;

        if(Earth.getInstance().getdepth()<5)
        {
            reword = 1000;
        }
        else if(Earth.getInstance().getdepth()<10)
        {
            reword = 6000;
        }
        else if (Earth.getInstance().getdepth() < 20)
        {
            reword = 25000;
        }
        else if (Earth.getInstance().getdepth() < 25)
        {
            reword = 40000;
        }
        else if (Earth.getInstance().getdepth() < 30)
        {
            reword = 100000;
        }
        else if (Earth.getInstance().getdepth() < 35)
        {
            reword = 200000;
        }
        else if (Earth.getInstance().getdepth() < 40)
        {
            reword = 1000000;
        }
        else if (Earth.getInstance().getdepth() < 45)
        {
            reword = 3000000;
        }
        else if (Earth.getInstance().getdepth() < 60)
        {
            reword = 10000000;
        }
        else if (Earth.getInstance().getdepth() < 70)
        {
            reword = 100000000;
        }
        else if (Earth.getInstance().getdepth() < 80)
        {
            reword = 1000000000;
        }
        else if (Earth.getInstance().getdepth() < 100)
        {
            reword = 2000000000;
        }
        else if (Earth.getInstance().getdepth() >= 100)
        {
            reword = 2100000000;
        }



        return reword;
    }

}
