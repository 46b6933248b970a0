/*
 * A scene singleton that opens one UI panel at a time. Each open method returns early while
 * disabled, closes every panel, then dims the background, stops scrolling and plays a click before
 * showing its own panel. closePanel undoes the dimming and the scrolling lock. The class also
 * creates talkboxes under the GUI camera and depth labels, and keeps a pool of km labels under
 * parent.
 */
using UnityEngine;
using System.Collections;

public class UIparent : MonoBehaviour {
	/// <summary>
	/// While true, every open method does nothing; panel_disable and panel_able toggle it, and
	/// closePanel still works.
	/// </summary>
	private bool disable = false;
	public Camera gui_Cam;
	public UILabel prefab_label_km;
	public GameObject parent;
	
	public Panel_Miner panel_miner;
	public Panel_Cargo panel_cargo;
	public Panel_Drill panel_drill;
	
	public GameObject panel_menu;

	public Panel_MineralChanger panel_mineralChanger;
	
	public PanelControllTower panel_controlltower;

	public Panel_help panel_help;

	public GameObject background_disable;
	public GameObject prefab_talkbox;

	[HideInInspector]
	public bool isMineralSafe;

	

	public panel_ufoMain panel_ufo;
	public GameObject panel_adjust;
	public GameObject panel_ads;

	public GameObject prefab_label_depth;

	public GameObject getinstance_Talkbox()
	{
		// The caller owns the new talkbox. It is parented to the GUI camera, placed 20 units below
		// its origin, and has its NGUI depth raised by 30.
		GameObject ans = (GameObject)Instantiate(prefab_talkbox);
		ans.transform.parent = gui_Cam.gameObject.transform;
		ans.transform.localPosition = new Vector3(0,-20,0);
		ans.transform.localScale = new Vector3(1,1,1);
		NGUITools.AdjustDepth(ans,30);
		return ans;
	}

	public void panel_disable()
	{
		disable = true;
	}
	
	public void panel_able()
	{
		disable = false;
	}
	
	
	private static UIparent instance;
	
	public void beforeOpen()
	{
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.click);
		background_disable.SetActive(true);
		Scrolling.getInstance().scrollingDisable();
	}
	
	public void beforeClose()
	{
		background_disable.SetActive(false);
		Scrolling.getInstance().scrollingAble();
	}
	
	/// <summary>
	/// Each open method calls this first and then beforeOpen, so the background ends up active,
	/// scrolling stays disabled and the click plays twice.
	/// </summary>
	public void closePanel()
	{
		beforeClose();
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.click);
		panel_miner.gameObject.SetActive(false);
		panel_cargo.gameObject.SetActive(false);
		panel_drill.gameObject.SetActive(false);

		panel_ufo.gameObject.SetActive(false);
		
		panel_menu.SetActive(false);
		panel_controlltower.gameObject.SetActive(false);
		panel_help.gameObject.SetActive(false);

		panel_mineralChanger.gameObject.SetActive(false);
		panel_adjust.SetActive(false);
		panel_ads.SetActive(false);

	}
	

	
	public void open_panel_mineralchanger()
	{
		if (disable) return;
		closePanel();
		beforeOpen();
		panel_mineralChanger.openMainPanel();
	}

	public void open_panel_adjust()
	{
		if (disable) return;
		closePanel();
		beforeOpen();
		panel_adjust.SetActive(true);
	}

	public void open_panel_Ads()
	{
		if (disable) return;
		closePanel();
		beforeOpen();
		panel_ads.SetActive(true);
	}

	public void open_panel_ufo()
	{
		if (disable) return;
		closePanel();
		beforeOpen();
		panel_ufo.openMainPanel();
	}

	public void open_panel_help()
	{
		if (disable) return;
		closePanel();
		beforeOpen();
		panel_help.open();
	}

	public void openConstrollTower()
	{
		if (disable) return;
		closePanel();
		beforeOpen();
		panel_controlltower.openPanel();
	}

	public void openMenu()
	{
		if (disable) return;
		// The save runs before any panel changes, and the toast confirms it to the player.
		FileManager.getInstance().save();
		closePanel();
		beforeOpen();
		AndroidManager.getInstance.toast("저장 되었습니다.");
		panel_menu.SetActive(true);
	}
	
	public void OpenMinerPanel()
	{
		if (disable) return;
		closePanel();
		beforeOpen();
		panel_miner.OpenMainPanel();
	}
	
	public void OpenCargoPanel()
	{
		if (disable) return;
		closePanel();
		beforeOpen();
		panel_cargo.Open_MainPanel();
	}
	
	public void OpenDrillPanel()
	{
		if (disable) return;
		closePanel();
		beforeOpen();
		panel_drill.openMainPanel();
	}
	
	
	/// <summary>
	/// Km label pool: ten inactive children of parent are added in Start, and getLabel_km refills
	/// it with ten more if it is empty.
	/// </summary>
	public System.Collections.ArrayList list_Label_km =
		new System.Collections.ArrayList();

	void Start () {
		
		for(int i=0;i<10;i++)
		{
			GameObject label_km = NGUITools.AddChild(parent,prefab_label_km.gameObject);
			list_Label_km.Add(label_km);
			label_km.SetActive(false);
		}


		

	
	}


	
	public void seveAndExit()
	{
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.click);
		FileManager.getInstance().saveAndExit();
	}

	
	public GameObject getLabel_km(int km)
	{
		// The refill only keeps the pool non-empty; the returned object is a separate depth label
		// instance.
		if (list_Label_km.Count == 0)
		{
			for(int i=0;i<10;i++)
			{
				GameObject label_km = NGUITools.AddChild(parent,prefab_label_km.gameObject);
				list_Label_km.Add(label_km);
				label_km.SetActive(false);
			}
		}
		GameObject ans = (GameObject)Instantiate(prefab_label_depth);
		// For km 12 the text becomes "  12km", with two leading spaces.
		ans.GetComponent<TextMesh>().text = "  "+km.ToString()+"km";
		return ans;
	}
	
	void Awake()
	{
		// Set in Awake so that other components' Start methods, such as FallowObj reading gui_Cam,
		// can already reach it.
		instance = this;
	}
	
	
	public static UIparent getInstance()
	{
		return instance;
	}

}
