/*
 * Displays the trade license's upgrade state in the same way. Start and upgrade call Async, which
 * reads the level from UFOShop again each time and rewrites the labels.
 */
using UnityEngine;

public class panel_tradeLicense : MonoBehaviour {
    public UILabel power;
    public UILabel neededVibranum;

    public UILabel label_btn;

    // Use this for initialization
    void Start()
    {
        Async();
    }

    public void upgrade()
    {
        UFOShop.getInstance().upgrade_Stuff(Cargo.getInstance(), ENUM.UFO_Stuff.TradeLicense);
        Async();
    }
    void Async()
    {
        // Level 0 means the license is not built yet, so no power is shown, only the cost prefixed
        // with "x" and the build caption.
        if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.TradeLicense) == 0)
        {
            power.text = string.Empty;
            neededVibranum.text = "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.TradeLicense).ToString();
            label_btn.text = "제작하기";
        }
        else if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.TradeLicense) >= UFOShop.getInstance().getUpgradeLevelMax(ENUM.UFO_Stuff.TradeLicense))
        {
            neededVibranum.text = "MAX";
            // The power is shown as a sell-price multiplier and truncated toward zero before
            // display, so 2.7 appears as "2".
            power.text = "팔때 가격" + ((int)UFOShop.getInstance().getPower(ENUM.UFO_Stuff.TradeLicense)).ToString() + "배";
        }
        else
        {
            neededVibranum.text = "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.TradeLicense).ToString();
            label_btn.text = "업그레이드";
            power.text = "팔때 가격" + ((int)UFOShop.getInstance().getPower(ENUM.UFO_Stuff.TradeLicense)).ToString() + "배";
        }
    }
}
