/*
 * A help window holding one sub-panel per topic. Each open method first hides every topic through
 * panel_inactive, which also resets the scroll view, then shows its own topic. Most of them also
 * call UIparent to open the help window first. OnEnable locks or unlocks two button groups by the
 * earth's depth, and close turns scrolling back on.
 */
using UnityEngine;

public class Panel_help : MonoBehaviour {
    public GameObject panel_mineral;
    public GameObject panel_earth;
    public GameObject panel_chest;
    public GameObject panel_goldchest;
    public GameObject panel_vibranum;
    public GameObject panel_save;
    public UIScrollView scrollview;

    public GameObject panel_undergroundmonster;
    public GameObject panel_ufo;
    public GameObject panel_miner;

    public GameObject panel_gum;
    public GameObject panel_overtheEarth;
	public GameObject panel_town;
    public GameObject panel_wisp;
    public GameObject panel_unobtainum;
    public GameObject panel_dragonball;


    /// <summary>
    /// These are the button groups and lock covers for topics gated at depths 500 and 3000;
    /// OnEnable shows one of each pair.
    /// </summary>
    public GameObject btns500km;
    public GameObject lock500km;
    public GameObject btns3000km;
    public GameObject lock3000km;

    /// <summary>
    /// Unlike most open methods, this one and opeOverTheEarth skip UIparent and only switch topics
    /// inside the window.
    /// </summary>
    public void openGum() {
        panel_inactive();
        panel_gum.SetActive(true);
    }

    public void opeOverTheEarth() {
        panel_inactive();
        panel_overtheEarth.SetActive(true);
    }

    /// <summary>
    /// Asks UIparent to open the help window before switching topics.
    /// </summary>
    public void openMiner()
    {
        UIparent.getInstance().open_panel_help();
        panel_inactive();
        panel_miner.SetActive(true);
    }
    public void openUndergroundMonster()
    {
        UIparent.getInstance().open_panel_help();
        panel_inactive();
        panel_undergroundmonster.SetActive(true);
    }
    public void openufo()
    {
        UIparent.getInstance().open_panel_help();
        panel_inactive();
        panel_ufo.SetActive(true);
    }

	public void openundergroundtower()
	{
		UIparent.getInstance().open_panel_help();
		panel_inactive();
		panel_town.SetActive(true);
	}

	public void openwisp()
	{
		UIparent.getInstance().open_panel_help();
		panel_inactive();
		panel_wisp.SetActive(true);
	}


	public void openunobtinium()
	{
		UIparent.getInstance().open_panel_help();
		panel_inactive();
		panel_unobtainum.SetActive(true);
	}

	public void opendragonbal()
	{
		UIparent.getInstance().open_panel_help();
		panel_inactive();
		panel_dragonball.SetActive(true);
	}


    public void openMineral()
    {
        UIparent.getInstance().open_panel_help();
        panel_inactive();
        panel_mineral.SetActive(true);
    }

    public void openEarth()
    {
        UIparent.getInstance().open_panel_help();
        panel_inactive();
        panel_earth.SetActive(true);
    }

    public void openChest()
    {
        UIparent.getInstance().open_panel_help();
        panel_inactive();
        panel_chest.SetActive(true);
    }

    public void openGoldchest()
    {
        UIparent.getInstance().open_panel_help();
        panel_inactive();
        panel_goldchest.SetActive(true);
    }

    public void openVibra()
    {
        UIparent.getInstance().open_panel_help();
        panel_inactive();
        panel_vibranum.SetActive(true);
    }

    public void openSave()
    {
        UIparent.getInstance().open_panel_help();
        panel_inactive();
        panel_save.SetActive(true);
    }

    /// <summary>
    /// Restores scrolling before hiding the window; the current topic panel stays active for the
    /// next open.
    /// </summary>
    public void close()
    {
        Scrolling.getInstance().scrollingAble();
        gameObject.SetActive(false);
    }

    public void open()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Resets the scroll view, then hides every topic panel. Any new topic panel must be added
    /// here, or it would stay visible beside the next one.
    /// </summary>
    public void panel_inactive()
    {
        scrollview.ResetPosition();
        panel_ufo.SetActive(false);
        panel_undergroundmonster.SetActive(false);
        panel_mineral.SetActive(false);
        panel_earth.SetActive(false);
        panel_chest.SetActive(false);
        panel_goldchest.SetActive(false);
        panel_vibranum.SetActive(false);
        panel_save.SetActive(false);
        panel_miner.SetActive(false);

		panel_wisp.SetActive(false);
		panel_dragonball.SetActive(false);
		panel_town.SetActive(false);
		panel_unobtainum.SetActive(false);


		panel_gum.SetActive(false);
        panel_overtheEarth.SetActive(false);
    }


    /// <summary>
    /// The checks run in order, and later ones override earlier ones. Depth 2000 unlocks the 500
    /// group and keeps the 3000 group locked, while depth 4000 unlocks both. Depth exactly 500
    /// matches the third and fourth checks and locks both groups.
    /// </summary>
    void OnEnable()
    {
        if (Earth.getInstance().getdepth() > 500)
        {
            btns500km.SetActive(true);
            lock500km.SetActive(false);
        }
        if (Earth.getInstance().getdepth() > 3000)
        {
            btns500km.SetActive(true);
            lock500km.SetActive(false);
            btns3000km.SetActive(true);
            lock3000km.SetActive(false);
        }

        if (Earth.getInstance().getdepth() <= 500)
        {
            btns500km.SetActive(false);
            lock500km.SetActive(true);
            btns3000km.SetActive(false);
            lock3000km.SetActive(true);
        }

        if (Earth.getInstance().getdepth() >= 500 && Earth.getInstance().getdepth() <= 3000)
        {            
            btns3000km.SetActive(false);
            lock3000km.SetActive(true);
        }


    }

}
