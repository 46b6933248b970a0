/*
 * Opens an ad-offer panel each time Earth reports a dig and shows a reward that grows with the
 * current depth. Start subscribes OnDig before hiding the panel, so the subscription is made even
 * though the panel starts hidden.
 */
using UnityEngine;
using System.Collections;

public class panel_ads : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Earth.getInstance().AddDigListener(OnDig);
        Close();
    }

    public GameObject sign_AdsNotReady;

    public UILabel label_rewordMoney;
    public UILabel label_msg;

    /// <summary>
    /// The reward comes from Earth's current depth, read inside getReward, not from the depth
    /// parameter.
    /// </summary>
    void OnDig(int depth)
    {
        UIparent.getInstance().open_panel_Ads();
        label_rewordMoney.text = getReward().ToString();
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void btn_showAdsClicked()
    {
        if (managerOF_ADs.Instance.isReadyToPlayAds())
        {
            UIparent.getInstance().closePanel();
        }
        else
        {
            // When no ad is ready, ads are initialised again and a notice shows for two seconds.
            // The coroutine is started by its name, so renaming show_AdsNotReady also means
            // changing this string.
            managerOF_ADs.Instance.initAds();
            StartCoroutine("show_AdsNotReady");
        }
    }
    IEnumerator show_AdsNotReady()
    {
        sign_AdsNotReady.SetActive(true);
        yield return new WaitForSeconds(2f);
        sign_AdsNotReady.SetActive(false);
    }
    /// <summary>
    /// Returns the first tier whose upper bound is above the depth. For example, depth 22 fails the
    /// 5, 10 and 20 checks and returns 40000. Every depth of 100 or more gets 2100000000, which
    /// still fits in an int.
    /// </summary>
    int getReward()
    {
        if (Earth.getInstance().getdepth() < 5) { return 1000; }
        if (Earth.getInstance().getdepth() < 10) { return 6000;  }
        if (Earth.getInstance().getdepth() < 20) { return 25000; }
        if (Earth.getInstance().getdepth() < 25) { return 40000; }
        if (Earth.getInstance().getdepth() < 30) { return 100000; }
        if (Earth.getInstance().getdepth() < 35) { return 200000; }
        if (Earth.getInstance().getdepth() < 40) { return 1000000; }
        if (Earth.getInstance().getdepth() < 45) { return 3000000; }
        if (Earth.getInstance().getdepth() < 60) { return 10000000;  }
        if (Earth.getInstance().getdepth() < 70) { return 100000000; }
        if (Earth.getInstance().getdepth() < 80) { return 1000000000; }
        if (Earth.getInstance().getdepth() < 100) { return 2000000000; }
        if (Earth.getInstance().getdepth() >= 100) { return 2100000000; }
        return 0;
    }
}
