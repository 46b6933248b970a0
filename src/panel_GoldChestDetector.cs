/*
 * Craft panel for the chest detector. Async hides the craft button once UFOShop reports any level,
 * and otherwise shows the vibranium cost; it runs at Start and after each craft attempt.
 */
using UnityEngine;

public class panel_GoldChestDetector : MonoBehaviour {

    public GameObject btn_craft;
    public UILabel label_needVibranum;

    void Start() {
        Async();
    }


    public void upgrade() {
        UFOShop.getInstance().upgrade_Stuff(Cargo.getInstance(), ENUM.UFO_Stuff.ChestDetector);
        Async();
    }


    void Async()
    {
        if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.ChestDetector) != 0)
        {
            btn_craft.SetActive(false);
        }
        else
        {
            label_needVibranum.text = "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.ChestDetector);
        }
    }



}
