/*
 * Craft panel for the mineral changer. Once UFOShop reports a nonzero level the craft button is
 * hidden; until then the label shows the vibranium cost. Async runs at Start and after each craft
 * attempt.
 */
using UnityEngine;

public class panel_MineralChanger : MonoBehaviour
{

    public GameObject btn_craft;
    public UILabel label_needVibranum;

    void Start()
    {
        Async();
    }


    public void upgrade()
    {
        UFOShop.getInstance().upgrade_Stuff(Cargo.getInstance(), ENUM.UFO_Stuff.MineralChanger);
        Async();
    }


    void Async()
    {
        if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.MineralChanger) != 0)
        {
            btn_craft.SetActive(false);
        }
        else
        {
            label_needVibranum.text = "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.MineralChanger);
        }
    }

}
