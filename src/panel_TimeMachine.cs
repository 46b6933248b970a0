/*
 * Displays the time machine's upgrade state on three labels and spends resources to upgrade it.
 * Start and upgrade both end in Async, so the labels are rewritten after every upgrade attempt.
 */
using UnityEngine;

public class panel_timeMachine : MonoBehaviour {
    public UILabel power;
    public UILabel neededVibranum;

    public UILabel label_btn;

    // Use this for initialization
    void Start () {
        Async();
    }
	
	public void upgrade()
    {
        UFOShop.getInstance().upgrade_Stuff(Cargo.getInstance(), ENUM.UFO_Stuff.Timemachine);
        Async();
    }
    /// <summary>
    /// Chooses one of three displays from the current level: level 0 shows only the build cost, a
    /// level at or above the maximum shows "MAX" with the power, and any level in between shows the
    /// cost, the power and the upgrade caption.
    /// </summary>
    void Async()
    {
        if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.Timemachine) == 0)
        {
            power.text = string.Empty;
            neededVibranum.text = "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.Timemachine).ToString();
            label_btn.text = "제작하기";
        }
        else if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.Timemachine) >= UFOShop.getInstance().getUpgradeLevelMax(ENUM.UFO_Stuff.Timemachine))
        {
            neededVibranum.text = "MAX";
            // The power is multiplied by 100 and truncated to a whole percent, so 1.256 appears as
            // "125%".
            power.text = "시간증폭량" + ((int)(UFOShop.getInstance().getPower(ENUM.UFO_Stuff.Timemachine) * 100)).ToString() + "%";
        }
        else
        {
            neededVibranum.text = "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.Timemachine).ToString();
            label_btn.text = "업그레이드";
            power.text = "시간증폭량" + ((int)(UFOShop.getInstance().getPower(ENUM.UFO_Stuff.Timemachine) * 100)).ToString()+"%";
        }
    }
}
