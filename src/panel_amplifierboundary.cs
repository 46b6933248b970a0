/*
 * Build and upgrade panel for the drill boundary amplifier. Async picks one of three views from
 * the UFOShop level (not built, at max, or upgradable) and runs at Start and after each upgrade
 * attempt.
 */
using UnityEngine;

public class panel_amplifierboundary : MonoBehaviour
{

    public UILabel power;
    public UILabel neededVibranum;
    public UILabel label_btn;
    void Start()
    {
        Async();
    }


    public void upgrade()
    {
        UFOShop.getInstance().upgrade_Stuff(Cargo.getInstance(), ENUM.UFO_Stuff.AmplifierOfDrillBoundary);
        Async();
    }

    void Async()
    {
        if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.AmplifierOfDrillBoundary) == 0)
        {
            power.text = string.Empty;
            neededVibranum.text =  "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.AmplifierOfDrillBoundary);
            label_btn.text = "제작하기";

        }
        else if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.AmplifierOfDrillBoundary) >= UFOShop.getInstance().getUpgradeLevelMax(ENUM.UFO_Stuff.AmplifierOfDrillBoundary))
        {
            // At max only the cost label changes to MAX; label_btn keeps its previous text.
            neededVibranum.text ="MAX";
            // The power is shown as a whole percent: 0.256 becomes 25.6, which N0 rounds to 26%.
            power.text = "충격 전달량" + (UFOShop.getInstance().getPower(ENUM.UFO_Stuff.AmplifierOfDrillBoundary) * 100).ToString("N0") + "%";
        }
        else
        {
            neededVibranum.text = "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.AmplifierOfDrillBoundary);
            label_btn.text = "업그레이드";
            power.text = "충격 전달량" + (UFOShop.getInstance().getPower(ENUM.UFO_Stuff.AmplifierOfDrillBoundary) * 100).ToString("N0") + "%";
        }
    }
}
