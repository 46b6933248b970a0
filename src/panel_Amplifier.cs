/*
 * Shows the amplifier's build or upgrade state from UFOShop. Async picks one of three views by
 * upgrade level and fills the labels. It runs on Start, on each enable and after every upgrade
 * attempt, so the panel shows whatever level the shop reports after the call.
 */
using UnityEngine;

public class panel_Amplifier : MonoBehaviour
{

    public UILabel power;
    public UILabel neededVibranum;
    public UILabel label_btn;
    public UILabel label_curDrillpower;
    public UILabel label_amplifierdDrillpower;

    void OnEnable()
    {
        Async();
    }
    void Start()
    {
        Async();
    }



    public void upgrade()
    {
        UFOShop.getInstance().upgrade_Stuff(Cargo.getInstance(), ENUM.UFO_Stuff.Amplifier);
        Async();
    }

    void Async()
    {
        // Level 0 means not built yet: the power labels are blanked and the button offers
        // crafting.
        if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.Amplifier) == 0)
        {

            power.text = string.Empty;
            label_curDrillpower.text = string.Empty;
            label_amplifierdDrillpower.text = string.Empty;
            neededVibranum.text =   "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.Amplifier);
            label_btn.text = "제작하기";

        }
        else if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.Amplifier) >= UFOShop.getInstance().getUpgradeLevelMax(ENUM.UFO_Stuff.Amplifier))
        {
            // At or past the max level the cost shows MAX, and label_btn keeps its previous text.
            neededVibranum.text = "MAX";
            power.text = "증폭량" + ((int)(UFOShop.getInstance().getPower(ENUM.UFO_Stuff.Amplifier) * 100)) + "%";
            label_curDrillpower.text = "현재드릴파워:"+ Drill.getInstance().getCurPower();
            // Example: a power of 1.5 with drill power 1000 shows 150% and an amplified power of
            // 1500; the product is truncated to a whole number.
            label_amplifierdDrillpower.text = "증폭드릴파워:"+ (ulong)(UFOShop.getInstance().getPower(ENUM.UFO_Stuff.Amplifier) * Drill.getInstance().getCurPower());
        }
        else
        {
            neededVibranum.text = "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.Amplifier);
            label_btn.text = "업그레이드";
            power.text = "증폭량" + ((int)(UFOShop.getInstance().getPower(ENUM.UFO_Stuff.Amplifier) * 100)) + "%";
            label_curDrillpower.text =  "현재드릴파워:" + Drill.getInstance().getCurPower();
            label_amplifierdDrillpower.text =  "증폭드릴파워:" + (ulong)(UFOShop.getInstance().getPower(ENUM.UFO_Stuff.Amplifier) * Drill.getInstance().getCurPower());

        }
    }
}
