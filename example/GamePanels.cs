/*
 * Builds the cargo, drill, mineral changer and help panels and the menu, settings, confirm and ads
 * panels as children of gui, filling each script's fields with the labels, grids and buttons it
 * creates. Card, PartCard and Slots build craft cards for scripts known only as a generic T, so
 * they fill fields through Make.Set by name instead of by member access. Each shop list pairs a
 * grid, a container widget and a card or frame prefab stored on its script. Tab and back buttons
 * call methods on the owning panel script to switch between its subpanels. Card reads the star
 * prefab, so these builders depend on Hud having run.
 */
using ENUM;
using UnityEngine;

/// <summary>
/// Scene 3's shop panels: cargo, drill parts, mineral changer, help, menu, settings, confirm and ads.
/// </summary>
public static partial class GameScene
{
	/// <summary>
	/// The slot count is fixed at four: k = 0 makes mineral1 and need1, and k = 3 makes mineral4
	/// and need4. The sprites and labels go as arrays into fields named sprite_mineral and
	/// lable_MineralNeeded.
	/// </summary>
	static void Slots(object frame, GameObject parent)
	{
		UISprite[] sprites = new UISprite[4];
		UILabel[] labels = new UILabel[4];
		for (int k = 0; k < 4; k++)
		{
			sprites[k] = Make.Sprite(parent, "mineral" + (k + 1));
			labels[k] = Make.Label(parent, "need" + (k + 1));
		}
		// frame is typed object, so these names must match fields on whatever script Card passes
		// in.
		Make.Set(frame, "sprite_mineral", sprites);
		Make.Set(frame, "lable_MineralNeeded", labels);
	}

	/// <summary>
	/// A craft card: locked (unlock cost and button), unlocked (needed minerals and craft button)
	/// and owned (equip button or the in-use label).
	/// </summary>
	static T Card<T>(GameObject frame, string equipMethod) where T : MonoBehaviour
	{
		// T only guarantees MonoBehaviour, so every field is set by its name string, and the
		// compiler does not check those names.
		T f = Make.Add<T>(frame);
		Make.Set(f, "lable_name", Make.Label(frame, "label_name"));
		Make.Set(f, "sprite_main", Make.Sprite(frame, "sprite"));
		Make.Set(f, "grid_star", Grid(frame, "stars", 0));
		Make.Set(f, "prefab_star", star.GetComponent<UISprite>());
		// The lock, unlock and in-use groups are each created with the false flag.
		GameObject locked = Make.Obj("panel_lock", frame, false);
		Make.Set(f, "panel_lock", locked);
		Make.Set(f, "lable_UnlockCost", Make.Label(locked, "label_unlockCost"));
		// The unlock button calls Unlock, and the craft button in the unlocked group calls Craft.
		Make.Button(locked, "btn_unlock", "잠금 해제", f, "Unlock");
		GameObject unlocked = Make.Obj("panel_unlock", frame, false);
		Make.Set(f, "panel_unlock", unlocked);
		Slots(f, unlocked);
		Make.Button(unlocked, "btn_craft", "제작", f, "Craft");
		GameObject use = Make.Obj("panel_use", frame, false);
		Make.Set(f, "panel_use", use);
		Make.Set(f, "sprite_main2", Make.Sprite(use, "sprite2"));
		// equipMethod is the only part that differs between card kinds: cargo cards pass
		// eauipCargo and part cards pass eauipDrill.
		Make.Set(f, "btn_equip", Make.Button(use, "btn_equip", "장착", f, equipMethod).gameObject);
		// label_use holds the label's GameObject, not the UILabel.
		Make.Set(f, "label_use", Make.Label(use, "label_use", "사용중").gameObject);
		return f;
	}

	/// <summary>
	/// Drill, engine and fan cards all pass eauipDrill. Each gets a power label and an explain
	/// label beyond what Card builds, on a new prefab named name.
	/// </summary>
	static T PartCard<T>(string name) where T : MonoBehaviour
	{
		GameObject frame = Engine.Prefab(name);
		T f = Card<T>(frame, "eauipDrill");
		Make.Set(f, "lable_power", Make.Label(frame, "label_power"));
		Make.Set(f, "label_explain", Make.Label(frame, "label_explain"));
		return f;
	}

	static void CargoPanel()
	{
		// Panel makes the panel with its title and its close button, which calls ui's closePanel.
		Panel_Cargo p = ui.panel_cargo = Panel<Panel_Cargo>("panel_cargo", "화물칸");
		GameObject panel = p.gameObject;
		p.label_tradelicense = Make.Label(panel, "label_tradelicense");
		Make.Button(panel, "btn_sell", "광물 팔기", p, "openPanel_MineralSell");
		Make.Button(panel, "btn_craft", "화물칸 제작", p, "openPanel_CargoCraft");

		GameObject cur = Make.Obj("curCargo", panel);
		Frame_CurCargoProfile profile = Make.Add<Frame_CurCargoProfile>(cur);
		profile.sprite = Make.Sprite(cur, "sprite");
		profile.lable_name = Make.Label(cur, "label_name");
		profile.lable_MaxCapacity = Make.Label(cur, "label_maxCapacity");
		profile.lable_CurCapacity = Make.Label(cur, "label_curCapacity");
		p.panel_curCargo = profile;

		// The sell subpanel is made without the false flag and the craft subpanel with it. Each
		// has a back button that calls its own ClosePanel method on p.
		p.Panel_MineralSell = Make.Obj("Panel_MineralSell", panel);
		Panel_mineralSell sell = Make.Add<Panel_mineralSell>(p.Panel_MineralSell);
		// Mineral rows are 80 high and section rows are 160, the same heights ChangerPanel uses.
		sell.Grid_Mineral = Grid(p.Panel_MineralSell, "grid", 80);
		sell.Grid_Section = Grid(p.Panel_MineralSell, "sections", 160);
		sell.Contaner = Widget(p.Panel_MineralSell, "container");
		sell.prefab_SectionDivide = Engine.Prefab("section");
		// The sell frame template: each frame's sell button calls sell on its Frame_Mineral.
		GameObject frame = Engine.Prefab("frame_sell");
		Frame_Mineral fm = Make.Add<Frame_Mineral>(frame);
		fm.sprite_main = Make.Sprite(frame, "sprite");
		fm.label_name = Make.Label(frame, "label_name");
		fm.label_curAmount = Make.Label(frame, "label_amount");
		fm.label_curCost = Make.Label(frame, "label_cost");
		Make.Button(frame, "btn_sell", "팔기", fm, "sell");
		sell.prefab_Frame_Mineral = frame;
		Make.Button(p.Panel_MineralSell, "btn_back", "제작으로", p, "ClosePanel_MineralSell");

		p.Panel_CargoCraft = Make.Obj("Panel_CargoCraft", panel, false);
		Panel_CargoCraft craft = Make.Add<Panel_CargoCraft>(p.Panel_CargoCraft);
		craft.parent = p;
		craft.Grid_CraftCargo = Grid(p.Panel_CargoCraft, "grid", 150);
		craft.Contaner = Widget(p.Panel_CargoCraft, "container");
		// Card builds this cargo card with eauipCargo, and a base group holding the max capacity
		// label is added on top.
		GameObject card = Engine.Prefab("frame_cargo");
		Frame_CraftCargo fc = Card<Frame_CraftCargo>(card, "eauipCargo");
		fc.panel_base = Make.Obj("base", card);
		fc.lable_maxCapacity = Make.Label(fc.panel_base, "label_maxCapacity");
		craft.prefab_Frame_CraftCargo = card;
		Make.Button(p.Panel_CargoCraft, "btn_back", "판매로", p, "ClosePanel_CargoCraft");
		// The same craft script is also reachable through p.panel_craft.
		p.panel_craft = craft;
	}

	static void DrillPanel()
	{
		Panel_Drill p = ui.panel_drill = Panel<Panel_Drill>("panel_drill", "드릴");
		GameObject panel = p.gameObject;
		p.label_totalPower = Make.Label(panel, "label_totalPower");
		// Each tab button calls an Open_Panel_Craft method on p to switch the craft subpanel.
		Make.Button(panel, "btn_tabDrill", "드릴", p, "Open_Panel_CraftDrill");
		Make.Button(panel, "btn_tabEngine", "엔진", p, "Open_Panel_CraftEngine");
		Make.Button(panel, "btn_tabFan", "팬", p, "Open_Panel_CraftFan");

		// Three current-part frames, one per part. Only the engine frame adds a buster group,
		// created with the false flag, that holds label_buster.
		GameObject curDrill = Make.Obj("curDrill", panel);
		p.frame_curdrill = Make.Add<Frame_CurDrillProfile>(curDrill);
		p.frame_curdrill.sprite_main = Make.Sprite(curDrill, "sprite");
		p.frame_curdrill.label_name = Make.Label(curDrill, "label_name");
		p.frame_curdrill.label_power = Make.Label(curDrill, "label_power");
		GameObject curEngine = Make.Obj("curEngine", panel);
		p.frame_curEngine = Make.Add<Frame_CurEngineProfile>(curEngine);
		p.frame_curEngine.sprite_main = Make.Sprite(curEngine, "sprite");
		p.frame_curEngine.label_name = Make.Label(curEngine, "label_name");
		p.frame_curEngine.label_power = Make.Label(curEngine, "label_power");
		p.frame_curEngine.buster = Make.Obj("buster", curEngine, false);
		p.frame_curEngine.label_buster = Make.Label(p.frame_curEngine.buster, "label_buster");
		GameObject curFan = Make.Obj("curFan", panel);
		p.frame_curFan = Make.Add<Frame_CurFanProfile>(curFan);
		p.frame_curFan.sprite_main = Make.Sprite(curFan, "sprite");
		p.frame_curFan.label_name = Make.Label(curFan, "label_name");
		p.frame_curFan.label_power = Make.Label(curFan, "label_power");

		// The drill craft subpanel is made without the false flag, and the engine and fan
		// subpanels with it.
		p.Panel_CraftDrill = Make.Obj("Panel_CraftDrill", panel);
		p.panel_carftDrill = Make.Add<Panel_CarftDrill>(p.Panel_CraftDrill);
		p.panel_carftDrill.parent = p;
		p.panel_carftDrill.Grid_CraftDrill = Grid(p.Panel_CraftDrill, "grid", 150);
		p.panel_carftDrill.Contaner = Widget(p.Panel_CraftDrill, "container");
		Frame_CraftDrill drillCard = PartCard<Frame_CraftDrill>("frame_drill");
		// label_name2 and label_name3 go inside the unlock and in-use groups that Card already
		// made, reached through the typed fields after PartCard returns.
		drillCard.lable_name2 = Make.Label(drillCard.panel_unlock, "label_name2");
		drillCard.lable_name3 = Make.Label(drillCard.panel_use, "label_name3");
		p.panel_carftDrill.prefab_frame_CarftDrill = drillCard.gameObject;

		p.Panel_CraftEngine = Make.Obj("Panel_CraftEngine", panel, false);
		p.panel_craftEngine = Make.Add<Panel_CarftEngine>(p.Panel_CraftEngine);
		p.panel_craftEngine.parent = p;
		p.panel_craftEngine.Grid_CraftEngine = Grid(p.Panel_CraftEngine, "grid", 150);
		p.panel_craftEngine.Contaner = Widget(p.Panel_CraftEngine, "container");
		// Engine and fan cards need nothing beyond PartCard, so only their GameObjects are kept.
		p.panel_craftEngine.prefab_frame_CarftEngine = PartCard<Frame_CraftEngine>("frame_engine").gameObject;

		p.Panel_CraftFan = Make.Obj("Panel_CraftFan", panel, false);
		p.panel_carftfan = Make.Add<Panel_CraftFan>(p.Panel_CraftFan);
		p.panel_carftfan.parent = p;
		p.panel_carftfan.Grid_CraftFan = Grid(p.Panel_CraftFan, "grid", 150);
		p.panel_carftfan.Contaner = Widget(p.Panel_CraftFan, "container");
		p.panel_carftfan.prefab_frame_CarftFan = PartCard<Frame_CraftFan>("frame_fan").gameObject;

		// The warning group is created with the false flag. Its close button calls
		// close_gumWarning on p, not ui's closePanel.
		p.panel_gumWarning = Make.Obj("panel_gumWarning", panel, false);
		Make.Label(p.panel_gumWarning, "label", "검은 드릴, 엔진, 팬을 모두 갖춰야 장착할 수 있습니다.");
		Make.Button(p.panel_gumWarning, "btn_close", "닫기", p, "close_gumWarning");
	}

	static void ChangerPanel()
	{
		// The changer list has the same layout as the mineral sell list: a grid, a section grid, a
		// container and a frame template.
		Panel_MineralChanger p = ui.panel_mineralChanger = Panel<Panel_MineralChanger>("panel_mineralChanger", "광석변환기");
		GameObject panel = p.gameObject;
		p.label_curVibranum = Make.Label(panel, "label_curVibranum");
		p.Grid_Mineral = Grid(panel, "grid", 80);
		p.Grid_Section = Grid(panel, "sections", 160);
		p.Contaner = Widget(panel, "container");
		p.prefab_SectionDivide = Engine.Prefab("section");
		GameObject frame = Engine.Prefab("frame_changer");
		Frame_changer f = Make.Add<Frame_changer>(frame);
		f.sprite_main = Make.Sprite(frame, "sprite");
		f.label_name = Make.Label(frame, "label_name");
		f.label_neededVibranum = Make.Label(frame, "label_neededVibranum");
		f.label_afChangedAmount = Make.Label(frame, "label_amount");
		// Each frame's change button calls change on its Frame_changer.
		Make.Button(frame, "btn_change", "변환", f, "change");
		p.prefab_Frame_Mineral = frame;
	}

	static GameObject Page(GameObject parent, string name, string text)
	{
		// Every help page is created with the false flag and holds a single label.
		GameObject page = Make.Obj(name, parent, false);
		Make.Label(page, "label", text);
		return page;
	}

	static void HelpPanel()
	{
		// Built by hand instead of through Panel, so the close button calls Panel_help's close
		// rather than ui's closePanel.
		GameObject panel = Make.Obj("panel_help", gui, false);
		Panel_help p = Make.Add<Panel_help>(panel);
		ui.panel_help = p;
		Make.Label(panel, "title", "도움말");
		Make.Button(panel, "btn_close", "닫기", p, "close");
		GameObject view = Make.Obj("scrollview", panel);
		p.scrollview = Make.Add<UIScrollView>(view);
		// The clip is 400 by 400, the same as the 400-unit spacing of the mineral page labels
		// below.
		p.scrollview.clipSize = new Vector2(400, 400);

		// Each row is an object name, a caption and a method name on p.
		string[,] basic =
		{
			{ "btn_mineral", "광물", "openMineral" }, { "btn_earth", "땅", "openEarth" }, { "btn_chest", "보물상자", "openChest" },
			{ "btn_goldchest", "황금보물상자", "openGoldchest" }, { "btn_vibranum", "비브라늄", "openVibra" }, { "btn_save", "저장", "openSave" },
			{ "btn_miner", "광부", "openMiner" }, { "btn_monster", "이상한 소리", "openUndergroundMonster" }, { "btn_ufo", "미확인 물체", "openufo" }
		};
		// The loop runs to GetLength(0), so the nine rows make nine buttons, and a new row adds a
		// button.
		for (int i = 0; i < basic.GetLength(0); i++) Make.Button(panel, basic[i, 0], basic[i, 1], p, basic[i, 2]);
		// Topics for past 500 km and past 3000 km sit in their own groups, btns500km and
		// btns3000km. Each group has a lock label beside it, stored in lock500km and lock3000km.
		p.btns500km = Make.Obj("btns500km", panel);
		Make.Button(p.btns500km, "btn_town", "요정의 마을", p, "openundergroundtower");
		Make.Button(p.btns500km, "btn_wisp", "위습", p, "openwisp");
		Make.Button(p.btns500km, "btn_dragonball", "성구", p, "opendragonbal");
		p.lock500km = Make.Label(panel, "lock500km", "500km를 지나면 열립니다.").gameObject;
		p.btns3000km = Make.Obj("btns3000km", panel);
		Make.Button(p.btns3000km, "btn_unobtainium", "언옵타늄", p, "openunobtinium");
		Make.Button(p.btns3000km, "btn_gum", "검", p, "openGum");
		Make.Button(p.btns3000km, "btn_overtheEarth", "지구 중심 너머", p, "opeOverTheEarth");
		p.lock3000km = Make.Label(panel, "lock3000km", "3000km를 지나면 열립니다.").gameObject;

		p.panel_mineral = Page(view, "page_mineral", "광부들은 드릴이 판 깊이에 따라 광물을 캡니다. 깊이 팔수록 귀한 광물이 나옵니다.");
		GameObject pages = Make.Obj("pages", p.panel_mineral);
		help_tween tween = Make.Add<help_tween>(pages);
		// Three page-number labels sit one clip width apart at x 0, 400 and 800; i = 2 gives x 800
		// and the text "3 / 3". The prev and next buttons drive them through help_tween.
		for (int i = 0; i < 3; i++) Make.Label(pages, "page" + (i + 1), (i + 1) + " / 3").transform.localPosition = new Vector3(400 * i, 0, 0);
		Make.Button(p.panel_mineral, "btn_prev", "이전", tween, "moveBefore");
		Make.Button(p.panel_mineral, "btn_next", "다음", tween, "moveNext");
		// All remaining pages are children of the scroll view, each stored in its own field on p.
		p.panel_earth = Page(view, "page_earth", "땅은 깊어질수록 단단해집니다. 드릴을 업그레이드 하세요.");
		p.panel_chest = Page(view, "page_chest", "25km 아래에서 보물상자가 나타납니다. 두 번 터치하면 돈을 얻습니다.");
		p.panel_goldchest = Page(view, "page_goldchest", "35km 아래에서 황금보물상자가 나타납니다. 비브라늄이 들어 있습니다.");
		p.panel_vibranum = Page(view, "page_vibranum", "비브라늄으로 UFO 상점에서 장비를 만들 수 있습니다.");
		p.panel_save = Page(view, "page_save", "메뉴를 열면 저장됩니다. 300초마다 자동으로 저장됩니다.");
		p.panel_miner = Page(view, "page_miner", "광부를 고용하고 업그레이드 하면 광물을 더 많이 캡니다.");
		p.panel_undergroundmonster = Page(view, "page_monster", "60km쯤에서 이상한 소리가 들린다고 합니다.");
		p.panel_ufo = Page(view, "page_ufo", "25km쯤에 미확인 물체가 있습니다.");
		p.panel_town = Page(view, "page_town", "503km에 요정들이 사는 마을이 있습니다.");
		p.panel_wisp = Page(view, "page_wisp", "위습은 땅속에 사는 요정입니다.");
		p.panel_dragonball = Page(view, "page_dragonball", "외계인의 물건인 일곱 개의 성구가 땅속에 흩어져 있습니다.");
		p.panel_unobtainum = Page(view, "page_unobtainium", "언옵타늄은 아주 깊은 곳에서만 나옵니다.");
		p.panel_gum = Page(view, "page_gum", "검은 드릴, 엔진, 팬을 모두 갖춰야 장착할 수 있습니다.");
		p.panel_overtheEarth = Page(view, "page_overtheEarth", "6000km를 지나면 땅을 파는 것이 쉬워집니다.");
	}

	static void SmallPanels()
	{
		// The menu is a bare object with no script. Its save-and-exit button and its close button
		// both call into ui.
		ui.panel_menu = Make.Obj("panel_menu", gui, false);
		Make.Label(ui.panel_menu, "title", "메뉴");
		Make.Button(ui.panel_menu, "btn_saveExit", "저장하고 나가기", ui, "seveAndExit");
		Close(ui.panel_menu);

		ui.panel_adjust = Make.Obj("panel_adjust", gui, false);
		panel_adjust adjust = Make.Add<panel_adjust>(ui.panel_adjust);
		Make.Label(ui.panel_adjust, "title", "설정");
		adjust.slider_sensevalue = Make.Add<UISlider>(Make.Obj("slider_sense", ui.panel_adjust));
		// The slider is set to 0.5 before adjustScrollSensitive is added, so that assignment
		// happens with no handler in onChange.
		adjust.slider_sensevalue.value = 0.5f;
		adjust.slider_sensevalue.onChange.Add(new EventDelegate(adjust, "adjustScrollSensitive"));
		Make.Button(ui.panel_adjust, "btn_sound", "소리", adjust, "soundOnOff");
		// sprite_check holds the label's GameObject showing the sound state; the mineral-safe
		// check below is created with the false flag.
		adjust.sprite_check = Make.Label(ui.panel_adjust, "check_sound", "켜짐").gameObject;
		Make.Button(ui.panel_adjust, "btn_mineralSafe", "광물 판매 확인", adjust, "mineralSafe");
		adjust.sprite_check_mineralSafe = Make.Label(ui.panel_adjust, "check_mineralSafe", "켜짐", false).gameObject;
		// The settings script gets the same listener object this class holds.
		adjust.listener = listener;
		Close(ui.panel_adjust);

		// The confirm panel is made without the false flag and is not stored in ui. Its sell and
		// cancel buttons call sell and closepanel on panel_confirm.
		GameObject confirmObj = Make.Obj("panel_confirm", gui);
		panel_confirm confirm = Make.Add<panel_confirm>(confirmObj);
		Make.Label(confirmObj, "label_ask", "정말 파시겠습니까?");
		confirm.sprite_main = Make.Sprite(confirmObj, "sprite");
		confirm.label_number = Make.Label(confirmObj, "label_number");
		Make.Button(confirmObj, "btn_sell", "팔기", confirm, "sell");
		Make.Button(confirmObj, "btn_close", "취소", confirm, "closepanel");

		ui.panel_ads = Make.Obj("panel_ads", gui);
		panel_ads ads = Make.Add<panel_ads>(ui.panel_ads);
		ads.label_msg = Make.Label(ui.panel_ads, "label_msg", "광고를 보면 보상을 받습니다.");
		ads.label_rewordMoney = Make.Label(ui.panel_ads, "label_rewordMoney");
		// The not-ready sign is created with the false flag.
		ads.sign_AdsNotReady = Make.Label(ui.panel_ads, "sign_AdsNotReady", "광고를 준비중입니다.", false).gameObject;
		Make.Button(ui.panel_ads, "btn_show", "광고 보기", ads, "btn_showAdsClicked");
		// The ads panel closes through Close, so it uses ui's closePanel like the panels built by
		// Panel.
		Close(ui.panel_ads);
	}
}
