/*
 * Offers a video-ad gift once every 180 seconds of wall-clock time. The time of the last rewarded
 * view is kept in PlayerPrefs under LastAdsTime as a yyyyMMddHHmmss string. Update turns the
 * elapsed share of the interval into the progress bar and light, and boxClick opens a panel
 * showing the depth-based reward. showAds then plays the ad, and HandleShowResult pays out and
 * restarts the interval only when the ad finished.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using System.Globalization;

public class giftBox : MonoBehaviour
{
    public GameObject panel_reward;
    public UILabel label_reward;

    public GameObject light;
    public UIProgressBar prog;

    private DateTime date_lastClicked;

    private const float GIFTINTERVAL = 180f;

    // Use this for initialization
    void Start()
    {
        string date = string.Empty;
        string format = "yyyyMMddHHmmss";

        //최기화 지점을 산다.
        date = PlayerPrefs.GetString("LastAdsTime", "null");

        // The "null" default marks a first run; storing a 2016 date makes the elapsed time far
        // above 180 seconds, so the gift is ready at once.
        if (date.Equals("null"))
        {
            date_lastClicked = new DateTime(2016, 2, 2);
            PlayerPrefs.SetString("LastAdsTime", date_lastClicked.ToString(format));
        }
        else
        {
            date_lastClicked = DateTime.ParseExact(date, format, CultureInfo.InvariantCulture);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (getGiftProgress() > 1f)
        {
            prog.value = 1f;
            light.SetActive(true);
        }
        else
        {
            prog.value = getGiftProgress();
            light.SetActive(false);
        }
    }

    private float getGiftProgress()
    {
        TimeSpan time = DateTime.Now.Subtract(date_lastClicked);
        // Elapsed seconds over the interval, e.g. 90 seconds since the last view gives 0.5; the
        // value keeps growing past 1, and Update clamps it for the bar.
        return (float)time.TotalSeconds / GIFTINTERVAL;
    }


    public void boxClick()
    {
        if (getGiftProgress() > 1f)
        {
            // With no ad ready, the reward panel is not opened and initAds is retried, so a later
            // click may succeed.
            if (!Singleton<managerOF_ADs>.Instance.isReadyToPlayAds())
            {
                AndroidManager.getInstance.toast("인터넷 연결을 확인해주세요(연결돼있으면 15초정도 기다려주세요");
                Singleton<managerOF_ADs>.Instance.initAds();
                return;
            }

            panel_reward.SetActive(true);
            label_reward.text = getReward() + string.Empty;
        }
        else
        {
            return;
        }


    }

    public void close_reward()
    {
        panel_reward.SetActive(false);
    }

    public void showAds()
    {
        if (getGiftProgress() > 1f)
        {
            panel_reward.SetActive(false);
            // If no ad is ready, showAD re-initializes and returns without calling
            // HandleShowResult, so nothing is paid and the panel stays closed.
            Singleton<managerOF_ADs>.Instance.showAD(HandleShowResult);
        }
        else
        {
            return;
        }

    }
    public void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Cargo.getInstance().moneyIncrease((ulong)getReward());
                string format = "yyyyMMddHHmmss";
                date_lastClicked = DateTime.Now;
                PlayerPrefs.SetString("LastAdsTime", date_lastClicked.ToString(format));
                break;
            // Skipped and failed views pay nothing and leave date_lastClicked unchanged, so the
            // gift stays available.
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }



    private int getReward()
    {
        // Reward tiers by current depth, e.g. depth 22 passes the < 20 test without matching,
        // matches < 25 and returns 40000.
        if (Earth.getInstance().getdepth() < 5)
        {
            return 1000;
        }
        else if (Earth.getInstance().getdepth() < 10)
        {
            return 6000;
        }
        else if (Earth.getInstance().getdepth() < 20)
        {
            return 22000;
        }
        else if (Earth.getInstance().getdepth() < 25)
        {
            return 40000;
        }
        else if (Earth.getInstance().getdepth() < 30)
        {
            return 100000;
        }
        else if (Earth.getInstance().getdepth() < 35)
        {
            return 200000;
        }
        else if (Earth.getInstance().getdepth() < 40)
        {
            return 1000000;
        }
        else if (Earth.getInstance().getdepth() < 45)
        {
            return 3000000;
        }
        else if (Earth.getInstance().getdepth() < 60)
        {
            return 10000000;
        }
        else if (Earth.getInstance().getdepth() < 70)
        {
            return 100000000;
        }
        else if (Earth.getInstance().getdepth() < 80)
        {
            return 1000000000;
        }
        else if (Earth.getInstance().getdepth() < 100)
        {
            return 2000000000;
        }
        else if (Earth.getInstance().getdepth() >= 100)
        {
            return 2100000000;
        }

        return 0;
    }

}
