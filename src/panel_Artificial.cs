/*
 * Crafting and on-off panel for the artificial intelligence. Once UFOShop reports a nonzero level,
 * the craft button is swapped for the toggle. Switch turns ArtificialInteligence off or on and
 * updates the toggle label.
 */
using UnityEngine;

public class panel_Artificial : MonoBehaviour
{

    public GameObject btn_craft;
    public GameObject btn_onoff;
    public UILabel label_onoff;
    public UILabel label_needVibranum;

    /// <summary>
    /// Starts true, so the first Switch turns it off; it tracks only this panel's presses, not the
    /// state held by ArtificialInteligence.
    /// </summary>
    bool isEnable=true;
    void Start()
    {
        Async();
    }


    public void upgrade()
    {
        UFOShop.getInstance().upgrade_Stuff(Cargo.getInstance(), ENUM.UFO_Stuff.ArtificialIntelligence);
        Async();
    }

    public void Switch()
    {
        if (isEnable)
        {

            ArtificialInteligence.getInstance().off();
            isEnable = false;
            label_onoff.text = "동작하기";
        }
        else
        {

            ArtificialInteligence.getInstance().on();
            isEnable = true;
            label_onoff.text = "정지하기";
        }
    }

    void Async()
    {
        if (UFOShop.getInstance().getUpgradeLevel(ENUM.UFO_Stuff.ArtificialIntelligence) != 0)
        {     
            btn_craft.SetActive(false);
            btn_onoff.SetActive(true);
        }
        else
        {

            label_needVibranum.text = "x" + UFOShop.getInstance().getNeededVibranum(ENUM.UFO_Stuff.ArtificialIntelligence);
        }
    }



}
