/*
 * Builds the game screen's HUD, its gift, ads, chest and tutorial widgets, and the miner panel,
 * wiring each button to a method named by string on a target object. Hud makes the shared star
 * prefab and the scroll buttons btnTop and btnBottom. MinerPanel and Card later read star, and
 * Talker reads the scroll buttons, so Hud must run before Panels and Quests. Panels runs the six
 * panel builders in a fixed order. Panel, Close, Widget and Grid are helpers the builders share,
 * and the built parts are stored into fields of ui, cargo, earth, minerShop and the panel scripts.
 */
using ENUM;
using UnityEngine;

/// <summary>
/// Scene 3's GUI: the always-on HUD and the panels that UIparent opens.
/// </summary>
public static partial class GameScene
{
	/// <summary>
	/// Prefab built in Hud with a UISprite. MinerPanel and Card call star.GetComponent, so they
	/// fail on a null star if they run before Hud.
	/// </summary>
	static GameObject star;

	/// <summary>
	/// The close button calls closePanel on ui, not on the panel's own script, so every panel built
	/// with it closes through that one method; HelpPanel uses its own close instead.
	/// </summary>
	static UIButton Close(GameObject panel)
	{
		return Make.Button(panel, "btn_close", "닫기", ui, "closePanel");
	}

	/// <summary>
	/// A hidden panel under the GUI with its script, its title and a close button.
	/// </summary>
	static T Panel<T>(string name, string title) where T : MonoBehaviour
	{
		GameObject panel = Make.Obj(name, gui, false);
		// The script is returned rather than the GameObject, so callers reach the panel object
		// through its gameObject property.
		T p = Make.Add<T>(panel);
		Make.Label(panel, "title", title);
		Close(panel);
		return p;
	}

	/// <summary>
	/// Widget and Grid each add one component to a new child of parent named name; callers pass a
	/// cellHeight of 0 for the star grids.
	/// </summary>
	static UIWidget Widget(GameObject parent, string name)
	{
		return Make.Add<UIWidget>(Make.Obj(name, parent));
	}

	static UIGrid Grid(GameObject parent, string name, float cellHeight)
	{
		UIGrid grid = Make.Add<UIGrid>(Make.Obj(name, parent));
		grid.cellHeight = cellHeight;
		return grid;
	}

	/// <summary>
	/// A gift box's reward panel: the amount, and buttons to watch the ad or close.
	/// </summary>
	static GameObject Reward(MonoBehaviour box, string name, out UILabel amount)
	{
		// Both buttons call showAds and close_reward by name on box, so giftBox and giftBox2,
		// which both come through here, must each have those methods.
		GameObject panel = Make.Obj(name, gui, false);
		Make.Label(panel, "label_ask", "광고를 보고 보상을 받으세요.");
		// The amount label goes out through the out parameter, so callers can write it straight
		// into their own label_reward field.
		amount = Make.Label(panel, "label_reward");
		Make.Button(panel, "btn_show", "광고 보기", box, "showAds");
		Make.Button(panel, "btn_close", "닫기", box, "close_reward");
		return panel;
	}

	static void Hud()
	{
		// Built first because MinerPanel and Card read it.
		star = Engine.Prefab("star");
		Make.Add<UISprite>(star);

		// label_money is an array, and only one label is put in it here.
		cargo.label_money = new UILabel[] { Make.Label(gui, "label_money") };
		cargo.label_percent = Make.Label(gui, "label_percent");
		earth.label_depth = Make.Label(gui, "label_depth");
		earth.label_depth_percent = Make.Label(gui, "label_depth_percent");

		Make.Button(gui, "btn_menu", "메뉴", ui, "openMenu");
		Make.Button(gui, "btn_miner", "광부", ui, "OpenMinerPanel");
		Make.Button(gui, "btn_cargo", "화물칸", ui, "OpenCargoPanel");
		Make.Button(gui, "btn_drill", "드릴", ui, "OpenDrillPanel");
		Make.Button(gui, "btn_help", "도움말", ui, "open_panel_help");
		Make.Button(gui, "btn_adjust", "설정", ui, "open_panel_adjust");
		// Both scroll buttons target scrolling. They are kept in btnTop and btnBottom, which
		// Talker later puts into every talk object's scrollbtn2.
		btnTop = Make.Button(gui, "btn_top", "맨 위로", scrolling, "setPositionTop");
		btnBottom = Make.Button(gui, "btn_bottom", "맨 아래로", scrolling, "setPositionBottom");

		ui.parent = Make.Obj("labels_km", gui);
		ui.prefab_label_km = Make.Add<UILabel>(Engine.Prefab("label_km"));
		ui.prefab_label_depth = Engine.Prefab("label_depth");
		// This template gets a TextMesh, while label_km gets a UILabel.
		Make.Add<TextMesh>(ui.prefab_label_depth);
		ui.prefab_talkbox = Engine.Prefab("talkbox");
		Make.Add<UILabel>(ui.prefab_talkbox);
		Make.Add<UIButton>(ui.prefab_talkbox);
		ui.background_disable = Make.Obj("background", gui, false);

		// The mineral view: one small frame per mineral; it flashes while the hold is full.
		GameObject view = Make.Obj("mineralView", gui);
		Panel_mainMineralView mineralView = Make.Add<Panel_mainMineralView>(view);
		mineralView.grid = Grid(view, "grid", 30);
		mineralView.gridBacground = Grid(view, "background", 60);
		mineralView.Contaner = Widget(view, "container");
		// An empty array, so this view has no capacity-percent labels.
		mineralView.label_capacityPercent = new UILabel[0];
		mineralView.tweenMaxCapacity = Make.Obj("flash", view);
		Make.Add<UISprite>(mineralView.tweenMaxCapacity);
		// The flash tween is added disabled, so it does not run until something enables it.
		Make.Add<TweenColor>(mineralView.tweenMaxCapacity).enabled = false;
		mineralView.prefab_frameMineralSimple = Engine.Prefab("frame_mineral");
		// The frame script and its sprite and number children are built inside the prefab object
		// itself.
		frame_mineralMainScreen simple = Make.Add<frame_mineralMainScreen>(mineralView.prefab_frameMineralSimple);
		simple.sprite = Make.Sprite(mineralView.prefab_frameMineralSimple, "sprite");
		simple.number = Make.Label(mineralView.prefab_frameMineralSimple, "number");
		mineralView.prefab_sectionSaprate = Engine.Prefab("section");

		// Gift box: every 180 s an ad pays money.
		GameObject gift = Make.Obj("giftBox", gui);
		giftBox box = Make.Add<giftBox>(gift);
		// The whole gift object is the button and calls boxClick on box; giftBox2 instead gets a
		// child button.
		gift.AddComponent<UIButton>().onClick.Add(new EventDelegate(box, "boxClick"));
		box.light = Make.Obj("light", gift, false);
		box.prog = Make.Add<UIProgressBar>(Make.Obj("progress", gift));
		box.panel_reward = Reward(box, "panel_reward", out box.label_reward);

		// Gift box 2: once per depth past 25.
		GameObject gift2 = Make.Obj("giftBox2", gui);
		giftBox2 box2 = Make.Add<giftBox2>(gift2);
		box2.box = Make.Button(gift2, "box", "선물", box2, "boxClick").gameObject;
		box2.panel_reward = Reward(box2, "panel_reward2", out box2.label_reward);

		// Ads box: from depth 40, clickable when its countdown runs out.
		GameObject ads = Make.Obj("adsBox", gui);
		adsBox adsbox = Make.Add<adsBox>(ads);
		ads.AddComponent<UIButton>().onClick.Add(new EventDelegate(adsbox, "ShowAdsPanal"));
		adsbox.effect = Make.Obj("effect", ads, false);
		adsbox.progBar_remainTimeRatio = Make.Add<UIProgressBar>(Make.Obj("progress", ads));

		// Mineral chest popup.
		GameObject chestPopup = Make.Obj("mineralChestGUI", gui);
		mineralChestGUI chestGui = Make.Add<mineralChestGUI>(chestPopup);
		chestGui.gui_closedChest = Make.Obj("closedChest", chestPopup, false);
		Make.Button(chestGui.gui_closedChest, "btn_open", "상자 열기", chestGui, "openChest");
		chestGui.gui_opendChest = Make.Obj("openedChest", chestPopup, false);
		chestGui.sprite_mineral = Make.Sprite(chestGui.gui_opendChest, "sprite_mineral");
		chestGui.label_mineralAmount = Make.Label(chestGui.gui_opendChest, "label_mineralAmount");
		Make.Button(chestGui.gui_opendChest, "btn_get", "광물 받기", chestGui, "getMineral");

		// Tutorial on the first game: four pages, each with its next button.
		GameObject tutorialObj = Make.Obj("tutorial", gui);
		Tutorial tutorial = Make.Add<Tutorial>(tutorialObj);
		string[] pages =
		{
			"드릴이 쉬지 않고 땅을 팝니다.",
			"광부들이 캐낸 광물은 화물칸에 쌓입니다.",
			"화물칸이 가득 차면 광물을 팔아 돈을 버세요.",
			"돈으로 드릴, 화물칸, 광부를 업그레이드 하세요."
		};
		// The array is sized from pages, so one more string adds one more page. Page names count
		// from one: i = 0 makes page1 and i = 3 makes page4.
		tutorial.tutorials = new GameObject[pages.Length];
		for (int i = 0; i < pages.Length; i++)
		{
			tutorial.tutorials[i] = Make.Obj("page" + (i + 1), tutorialObj, false);
			Make.Label(tutorial.tutorials[i], "label", pages[i]);
			// Every page's next button calls the same next method on tutorial.
			Make.Button(tutorial.tutorials[i], "btn_next", "다음", tutorial, "next");
		}
	}

	static void Panels()
	{
		// Every builder here needs Hud to have run first, since MinerPanel, CargoPanel and
		// DrillPanel read star.
		MinerPanel();
		CargoPanel();
		DrillPanel();
		ChangerPanel();
		HelpPanel();
		SmallPanels();
	}

	static void MinerPanel()
	{
		// The same Panel_Miner is stored in both ui.panel_miner and minerShop.panel_miner.
		Panel_Miner minerPanel = ui.panel_miner = Panel<Panel_Miner>("panel_miner", "광부");
		GameObject panel = minerPanel.gameObject;
		minerShop.panel_miner = minerPanel;

		GameObject cur = Make.Obj("curMiner", panel);
		Frame_CurMiner frameCur = Make.Add<Frame_CurMiner>(cur);
		frameCur.parent = minerPanel;
		frameCur.sprite_main = Make.Sprite(cur, "sprite");
		frameCur.label_name = Make.Label(cur, "label_name");
		frameCur.label_power = Make.Label(cur, "label_power");
		frameCur.lable_employeeNumber = Make.Label(cur, "label_employee");
		frameCur.lable_hireCost = Make.Label(cur, "label_hireCost");
		Make.Button(cur, "btn_hire", "고용", frameCur, "Hire");
		minerPanel.frame_curMiner = frameCur;

		GameObject list = Make.Obj("hireMiner", panel);
		Panel_HireMiner hire = Make.Add<Panel_HireMiner>(list);
		hire.parent = minerPanel;
		hire.Grid_Frames = Grid(list, "grid", 120);
		hire.Contaner = Widget(list, "container");
		// The hire list spans MinerId.BasicMiner through MinerId.TaesolronixClass3.
		hire.present_startMiner = MinerId.BasicMiner;
		hire.present_lastMiner = MinerId.TaesolronixClass3;
		minerPanel.panel_upgrade = hire;

		// This template is stored in hire.prefab_frame_CarftDrill, and its star grid reuses the
		// star prefab's UISprite.
		GameObject frame = Engine.Prefab("frame_miner");
		Frame_Miner f = Make.Add<Frame_Miner>(frame);
		f.lable_name = Make.Label(frame, "label_name");
		f.sprite_main = Make.Sprite(frame, "sprite");
		f.lable_power = Make.Label(frame, "label_power");
		f.grid_star = Grid(frame, "stars", 0);
		f.prefab_star = star.GetComponent<UISprite>();
		// The lock, unlock and in-use groups and the use button are all created with the false
		// flag.
		f.panel_lock = Make.Obj("panel_lock", frame, false);
		Make.Label(f.panel_lock, "label", "잠김");
		f.panel_unlock = Make.Obj("panel_unlock", frame, false);
		f.lable_UpgradeCost = Make.Label(f.panel_unlock, "label_upgradeCost");
		Make.Button(f.panel_unlock, "btn_upgrade", "업그레이드", f, "Upgrade");
		// The second upgrade button calls UpgradeAsVibera on the same frame.
		Make.Button(f.panel_unlock, "btn_upgradeVibra", "비브라늄으로 업그레이드", f, "UpgradeAsVibera");
		f.panel_use = Make.Obj("panel_use", frame, false);
		Make.Label(f.panel_use, "label", "사용중");
		f.btn_use = Make.Button(frame, "btn_use", "사용하기", f, "changeMiner", false).gameObject;
		hire.prefab_frame_CarftDrill = frame;
	}
}
