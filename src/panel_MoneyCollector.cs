/*
 * Build and upgrade panel for the money collector. Async reads the level from UFOShop to show the
 * cost or MAX, the travel speed and the camera button, and runs at Start and after each upgrade
 * attempt. moveCameraPoint scrolls the view to the collector's current height.
 */
using UnityEngine;

public class panel_MoneyCollector : MonoBehaviour {
    
    public UILabel power;
    public UILabel neededVibranum;
    public UILabel label_btn;
    public GameObject btn_camMove;

	void Start()
    {
        Async();
	}

    public void upgrade()
    {
        UFOShop.getInstance().upgrade_Stuff(Cargo.getInstance(), ENUM.UFO_Stuff.MoneyCollector);
        Async();
    }



    public void moveCameraPoint() {
        Scrolling.getInstance().setPoisitionForce(MoneyCollector.getInstance().gameObject.transform.position.y);
    }

    void Async()
    {
        // Level 0 means nothing is built, so there is no speed text and no camera button.
        if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.MoneyCollector) == 0)
        {
            power.text = string.Empty;
            btn_camMove.SetActive(false);
            neededVibranum.text = "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.MoneyCollector);
            label_btn.text = "제작하기";
        }
        else
        {
            btn_camMove.SetActive(true);
            if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.MoneyCollector) >= UFOShop.getInstance().getUpgradeLevelMax(ENUM.UFO_Stuff.MoneyCollector))
            {
                // At max only the cost changes to MAX; label_btn keeps its previous text.
                neededVibranum.text = "MAX";
                // N1 shows one decimal, so a speed of 2 appears as 2.0.
                power.text = "이동속도" + UFOShop.getInstance().getPower(ENUM.UFO_Stuff.MoneyCollector).ToString("N1");
            }
            else
            {
                neededVibranum.text = "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.MoneyCollector);
                label_btn.text = "업그레이드";
                power.text = "이동속도" + UFOShop.getInstance().getPower(ENUM.UFO_Stuff.MoneyCollector).ToString("N1");

            }
        }
    }


}
