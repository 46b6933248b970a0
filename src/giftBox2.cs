/*
 * Offers one video-ad gift per dig depth once the depth is deeper than 25. The depth at which the
 * last gift was paid is kept in PlayerPrefs under LastAdsDepth. Update shows the box only while
 * the current depth differs from that stored depth and exceeds 25. After that, boxClick shows the
 * reward, showAds plays the ad, and HandleShowResult pays and records the depth.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class giftBox2 : MonoBehaviour
{
    public GameObject panel_reward;
    public UILabel label_reward;
    public GameObject box;

    private int depth_lastClicked;

    // Use this for initialization
    void Start()
    {
        // The -1 default differs from every non-negative depth, so no gift counts as claimed on a
        // first run.
        depth_lastClicked = PlayerPrefs.GetInt("LastAdsDepth", -1);
    }

    // Update is called once per frame
    void Update()
    {
        if (depth_lastClicked != Earth.getInstance().getdepth()  && Earth.getInstance().getdepth() > 25)
        {
            box.SetActive(true);
        }
        else
        {
            box.SetActive(false);
        }
    }

    private bool getGiftEnable()
    {
        return depth_lastClicked != Earth.getInstance().getdepth();
    }


    public void boxClick()
    {
        if (getGiftEnable())
        {
            if (!Singleton<managerOF_ADs>.Instance.isReadyToPlayAds())
            {
                // Unlike the timed gift box, no re-initialization of ads is attempted here; the
                // click just ends.
                AndroidManager.getInstance.toast("인터넷 연결을 확인해주세요(연결돼있으면 15초정도 기다려주세요");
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
        if (getGiftEnable())
        {
            panel_reward.SetActive(false);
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
                Cargo.getInstance().moneyIncrease(getReward());
                // Saving the depth both to PlayerPrefs and to the field hides the box at once and
                // keeps the gift claimed across restarts until the depth changes.
                PlayerPrefs.SetInt("LastAdsDepth", Earth.getInstance().getdepth());
                depth_lastClicked = Earth.getInstance().getdepth();

                break;
            // Skipped or failed views leave depth_lastClicked unchanged, so the gift can be tried
            // again.
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }



    private ulong getReward()
    {
        // Returned as ulong so that top tiers above int range fit, such as 2200000000 at depths 80
        // to 99; e.g. depth 27 gives 300000.
        if (Earth.getInstance().getdepth() < 5)
        {
            return 4000;
        }
        else if (Earth.getInstance().getdepth() < 10)
        {
            return 22000;
        }
        else if (Earth.getInstance().getdepth() < 20)
        {
            return 75000;
        }
        else if (Earth.getInstance().getdepth() < 25)
        {
            return 120000;
        }
        else if (Earth.getInstance().getdepth() < 30)
        {
            return 300000;
        }
        else if (Earth.getInstance().getdepth() < 35)
        {
            return 600000;
        }
        else if (Earth.getInstance().getdepth() < 40)
        {
            return 3000000;
        }
        else if (Earth.getInstance().getdepth() < 45)
        {
            return 9000000;
        }
        else if (Earth.getInstance().getdepth() < 60)
        {
            return 30000000;
        }
        else if (Earth.getInstance().getdepth() < 70)
        {
            return 300000000;
        }
        else if (Earth.getInstance().getdepth() < 80)
        {
            return 2000000000;
        }
        else if (Earth.getInstance().getdepth() < 100)
        {
            return 2200000000;
        }
        else if (Earth.getInstance().getdepth() >= 100)
        {
            return 2300000000;
        }

        return 0;
    }
}
