/*
 * Top-level drill shop panel. Awake stores it as the static instance that the cards use for the
 * warning popup. Async refreshes the three equipped-part profiles, the three crafting lists and
 * the total power label. The Open_Panel methods switch between the drill, engine and fan tabs,
 * showing exactly one of the three.
 */
using UnityEngine;

public class Panel_Drill : MonoBehaviour
{
    public UILabel label_totalPower;

    public GameObject Panel_CraftDrill;
    public GameObject Panel_CraftEngine;
    public GameObject Panel_CraftFan;

    public  Frame_CurDrillProfile frame_curdrill;
    public  Frame_CurEngineProfile frame_curEngine;
    public  Frame_CurFanProfile frame_curFan;

    public  Panel_CarftDrill panel_carftDrill;
    public  Panel_CarftEngine panel_craftEngine;
    public  Panel_CraftFan panel_carftfan;

    public GameObject panel_gumWarning;

    /// <summary>
    /// Set in Awake, so getInstance returns null until this panel has woken.
    /// </summary>
    static Panel_Drill instance;

    //-----------------------------------------------
    // Use this for initialization
    void Start()
    {
        Async();
    }

    public void close_gumWarning()
    {
        panel_gumWarning.SetActive(false);
    }
    public void open_gumWarning()
    {
        panel_gumWarning.SetActive(true);
    }

    public void openMainPanel()
    {
        this.gameObject.SetActive(true);
        Async();
    }



    /// <summary>
    /// Cards call this after a craft or equip, so every profile, list and the total power reflect
    /// the new loadout.
    /// </summary>
    public void Async()
    {
        frame_curdrill.Async();
        frame_curEngine.Async();
        frame_curFan.Async();
        panel_carftDrill.Async();
        panel_carftfan.Async();
        panel_craftEngine.Async();
        label_totalPower.text = Drill.getInstance().getCurPower().ToString();
    }

    public void Open_Panel_CraftDrill()
    {
        // Each tab method activates one crafting panel, deactivates the other two and plays the
        // click sound.
        Panel_CraftDrill.SetActive(true);
        Panel_CraftFan.SetActive(false);
        Panel_CraftEngine.SetActive(false);
        SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.click);
    }

    public void Open_Panel_CraftEngine()
    {
        Panel_CraftDrill.SetActive(false);
        Panel_CraftFan.SetActive(false);
        Panel_CraftEngine.SetActive(true);
        SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.click);
    }

    public void Open_Panel_CraftFan()
    {
        Panel_CraftDrill.SetActive(false);
        Panel_CraftFan.SetActive(true);
        Panel_CraftEngine.SetActive(false);
        SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.click);
    }





    void Awake()
    {
        instance = this;
    }

    static public Panel_Drill getInstance()
    {
        return instance;
    }
}
