/*
 * Builds the control tower's quest panel and places the quest objects down the shaft, then builds
 * the UFO shop panel, its gadgets and the two UFO objects, storing them on center, ui and a
 * UFOShop script. World heights follow Talker's rule y = -3 * depth - 1.5, so depth 60 lands at
 * -181.5. Talker puts a talk and a wispTown script on each quest object, and the talk's
 * endingNotify calls TalkEnd on that wispTown. Quests reads btnTop, btnBottom and mainCam, so Hud
 * must have set the scroll buttons before it runs.
 */
using ENUM;
using UnityEngine;

/// <summary>
/// Scene 3's control tower with its forty quests and the quest objects in the shaft, and the UFO:
/// the one underground, the shop in the sky, its gadgets and the UFO shop panel.
/// </summary>
public static partial class GameScene
{
	/// <summary>
	/// Quests and Ufo write the tower panel and every quest and UFO object into this field's
	/// members.
	/// </summary>
	static ControllCenter center;

	/// <summary>
	/// A talk that ends by showing `after` and taking the object away, as the wisp town's does.
	/// </summary>
	static GameObject Talker(string name, float depth, GameObject after, params string[] talks)
	{
		// x is fixed at 4 and the parent is null. Depth 503 gives y = -3 * 503 - 1.5 = -1510.5,
		// the height the wisps object is placed at.
		GameObject go = Make.At(name, null, 4, -3 * depth - 1.5f);
		TalkEvent_Start talk = Make.Add<TalkEvent_Start>(go);
		talk.talks = talks;
		// Every talker gets a wispTown script, the monster and dragon balls included. Its town is
		// the talker itself and its wisps is the after object.
		wispTown town = Make.Add<wispTown>(go);
		town.maincam = mainCam;
		town.town = go;
		town.wisps = after;
		// Both scroll buttons from Hud go into scrollbtn2, so they must exist before Quests runs.
		town.scrollbtn2 = new UIButton[] { btnTop, btnBottom };
		// When the talk ends it calls TalkEnd on this object's wispTown.
		talk.endingNotify = new EventDelegate(town, "TalkEnd");
		return go;
	}

	static void Quests()
	{
		PanelControllTower tower = ui.panel_controlltower = Panel<PanelControllTower>("panel_controlltower", "관제탑");
		GameObject panel = tower.gameObject;
		// Four tab buttons and an ads button. Tab 1 is made without the false flag, while tabs 2
		// to 4 and their lock labels are made with it.
		tower.btns = new UIButton[]
		{
			Make.Button(panel, "btn_qq1", "퀘스트 1", tower, "open_qq1"),
			Make.Button(panel, "btn_qq2", "퀘스트 2", tower, "open_qq2"),
			Make.Button(panel, "btn_qq3", "퀘스트 3", tower, "open_qq3"),
			Make.Button(panel, "btn_qq4", "퀘스트 4", tower, "open_qq4"),
			Make.Button(panel, "btn_ads", "광고", tower, "open_ads")
		};
		tower.panel_qq1 = Make.Obj("panel_qq1", panel);
		tower.panel_qq2 = Make.Obj("panel_qq2", panel, false);
		tower.panel_qq3 = Make.Obj("panel_qq3", panel, false);
		tower.panel_qq4 = Make.Obj("panel_qq4", panel, false);
		tower.q2_lock = Make.Label(panel, "q2_lock", "500km를 지나면 열립니다.", false).gameObject;
		tower.q3_lock = Make.Label(panel, "q3_lock", "3000km를 지나면 열립니다.", false).gameObject;
		tower.q4_lock = Make.Label(panel, "q4_lock", "6000km를 지나면 열립니다.", false).gameObject;
		// The array has 41 slots so quest n sits at index n; index 0 stays null.
		tower.uis = new UiQuest_StateChange[41];
		for (int n = 1; n <= 40; n++)
		{
			// Quests 1–16 go to tab 1, 17–30 to tab 2, 31–37 to tab 3 and 38–40 to tab 4. For
			// example, n = 30 lands in tab 2 and n = 31 in tab 3.
			GameObject tab = n <= 16 ? tower.panel_qq1 : n <= 30 ? tower.panel_qq2 : n <= 37 ? tower.panel_qq3 : tower.panel_qq4;
			GameObject row = Make.Obj("quest" + n, tab);
			UiQuest_StateChange quest = Make.Add<UiQuest_StateChange>(row);
			quest.questNum = n;
			quest.label_title = Make.Label(row, "label_title");
			quest.label_explain = Make.Label(row, "label_explain");
			quest.label_reward = Make.Label(row, "label_reward");
			quest.btn_Reward = Make.Button(row, "btn_reward", "보상받기", quest, "reward");
			// The completion mark is a label's GameObject, created with the false flag.
			quest.sprite_complate = Make.Label(row, "complete", "완료", false).gameObject;
			tower.uis[n] = quest;
		}
		tower.panel_ADS = Make.Obj("panel_ADS", panel, false);
		panel_questAds questAds = Make.Add<panel_questAds>(tower.panel_ADS);
		questAds.label_remainTime = Make.Label(tower.panel_ADS, "label_remainTime");
		questAds.label_money = Make.Label(tower.panel_ADS, "label_money");
		// The quest ads button is created with the false flag.
		questAds.btn_ads = Make.Button(tower.panel_ADS, "btn_ads", "광고 보기", questAds, "ShowAds", false).gameObject;

		center.ui = tower;

		// Depth 60 puts the monster at -181.5, the same height as the hidden monster_hole it shows
		// when its talk ends.
		center.q9_obj_monster = Talker("monster", 60, Hidden("monster_hole", 4, -181.5f), "크르르르...", "땅속 괴물이 더 깊은 곳으로 도망쳤습니다.");

		// The wisps start hidden at the town's height of -1510.5 and move back and forth at
		// velocity 1.
		center.q_obj_wsips = Hidden("wisps", 4, -1510.5f);
		Make.Add<MoveLinearPingpong>(center.q_obj_wsips).velocity = 1;
		center.q_obj_wsip_town = Talker("wispTown", 503, center.q_obj_wsips, "여기는 위습들의 마을이야.", "우리 친구들이 땅속 깊이 흩어져 있어. 찾아줘!");
		// Clicking Enter at (8, -1506) calls MoveTo on the town's wispTown, which also keeps Enter
		// in its Enter field.
		GameObject enter = Make.At("Enter", null, 8, -1506);
		Make.Add<ClickAndCallFunc>(enter).callback = new EventDelegate(center.q_obj_wsip_town.GetComponent<wispTown>(), "MoveTo");
		center.q_obj_wsip_town.GetComponent<wispTown>().Enter = enter;
		// The friends at depth 7000 show the same wisps object the town shows.
		center.q_obj_wsipfriends = Talker("wispFriends", 7000, center.q_obj_wsips, "위습 친구들을 찾았다!", "친구들이 마을로 돌아갑니다.");

		// Depths run from shallowest to deepest while ball names count down. i = 0 is ball7 at
		// depth 620, and i = 6 is ball1 at 6000.
		int[] ballDepths = { 620, 730, 850, 990, 1300, 1700, 6000 };
		center.q_obj_dragonbals = new GameObject[7];
		center.q_obj_dragonbals_ufos = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			// Each UFO sits 4.5 units above its ball. For depth 620 the ball is at -1861.5 and the
			// UFO at -3 * 620 + 3 = -1857.
			GameObject ufo = Hidden("ufo_ball" + (7 - i), 7, -3 * ballDepths[i] + 3);
			center.q_obj_dragonbals_ufos[i] = ufo;
			center.q_obj_dragonbals[i] = Talker("ball" + (7 - i), ballDepths[i], ufo, (7 - i) + "성구를 찾았습니다!", "외계인의 UFO가 " + (7 - i) + "성구를 가져갑니다.");
		}
		// Placed with Make.At, not Talker, so it has no talk and no wispTown.
		center.q_obj_ending = Make.At("earthExit", null, 4, -36000);
	}

	static void Ufo()
	{
		panel_ufoMain p = ui.panel_ufo = Panel<panel_ufoMain>("panel_ufo", "UFO 상점");
		GameObject panel = p.gameObject;
		p.explainLabel = Make.Label(panel, "label_explain", "우리는 비브라늄을 가공해 당신에게 필요한 장비를 제작할 수 있습니다.\n\n원하는 장비를 터치하세요.");
		p.btns = Make.Obj("btns", panel);
		// Each row is an object name, a caption and a method name on p. The loop makes one button
		// per row, ten in all.
		string[,] buttons =
		{
			{ "btn_amplifier", "드릴파워증폭기", "openAmplifier" }, { "btn_timeMachine", "타임머신", "openTimeMachine" },
			{ "btn_detector", "황금보물상자탐지기", "openGoldChestDetector" }, { "btn_mineralChanger", "광석변환기", "openmineralChanger" },
			{ "btn_moneyCollector", "보물상자 수집기", "openMoneyCollector" }, { "btn_boundary", "충격전달장치", "openMoneyamplifierOfBoundary" },
			{ "btn_tradeLicense", "광석 자격증", "openTradeLicense" }, { "btn_artificial", "인공지능 입자", "openArtificial" },
			{ "btn_miner", "광부", "openMiner" }, { "btn_vibe", "비브라늄", "openVibe" }
		};
		for (int i = 0; i < buttons.GetLength(0); i++) Make.Button(p.btns, buttons[i, 0], buttons[i, 1], p, buttons[i, 2]);
		// Only the money collector and boundary buttons get a 200 km lock label; lock_1500 is an
		// empty array.
		p.lock_200 = new GameObject[]
		{
			Make.Label(p.btns, "lock_moneyCollector", "200km를 지나면 열립니다.").gameObject,
			Make.Label(p.btns, "lock_boundary", "200km를 지나면 열립니다.").gameObject
		};
		p.lock_1500 = new GameObject[0];
		p.btn_sub = Make.Button(panel, "btn_sub", "뒤로", p, "closeSubPanel", false).gameObject;

		// Five gadgets get Upgrade panels and three get Craft panels. The amplifier, money
		// collector and artificial intelligence panels add extra labels or a button on top.
		panel_Amplifier amplifier = Upgrade<panel_Amplifier>(panel, "panel_amplifier");
		p.panel_amplifier = amplifier.gameObject;
		amplifier.label_curDrillpower = Make.Label(p.panel_amplifier, "label_curDrillpower");
		amplifier.label_amplifierdDrillpower = Make.Label(p.panel_amplifier, "label_amplifiedDrillpower");
		p.panel_timeMachine = Upgrade<panel_timeMachine>(panel, "panel_timeMachine").gameObject;
		panel_MoneyCollector collector = Upgrade<panel_MoneyCollector>(panel, "panel_MoneyCollector");
		p.panel_MoneyCollector = collector.gameObject;
		collector.btn_camMove = Make.Button(p.panel_MoneyCollector, "btn_camMove", "위치 보기", collector, "moveCameraPoint").gameObject;
		p.panel_amplifierOfBoundary = Upgrade<panel_amplifierboundary>(panel, "panel_amplifierOfBoundary").gameObject;
		p.panel_tradelicense = Upgrade<panel_tradeLicense>(panel, "panel_tradelicense").gameObject;
		p.panel_Detector = Craft<panel_GoldChestDetector>(panel, "panel_Detector").gameObject;
		p.panel_mineralChanger = Craft<panel_MineralChanger>(panel, "panel_mineralChanger").gameObject;
		panel_Artificial artificial = Craft<panel_Artificial>(panel, "panel_ArtificialIntelligence");
		p.panel_ArtificialIntelligence = artificial.gameObject;
		// The switch button is created with the false flag, and its own UILabel is kept as
		// label_onoff.
		UIButton onoff = Make.Button(p.panel_ArtificialIntelligence, "btn_onoff", "정지하기", artificial, "Switch", false);
		artificial.btn_onoff = onoff.gameObject;
		artificial.label_onoff = onoff.GetComponent<UILabel>();

		p.panel_miner = Make.Obj("panel_miner", panel, false);
		// The miner subpanel only holds a button that opens ui's miner panel.
		Make.Button(p.panel_miner, "btn_openMiner", "광부 보기", ui, "OpenMinerPanel");

		p.panel_vibe = Make.Obj("panel_vibe", panel, false);
		panel_cachy store = Make.Add<panel_cachy>(p.panel_vibe);
		// Each button buys a different vibranium amount through vive1, vive2 or vive3 on
		// panel_cachy.
		Make.Button(p.panel_vibe, "btn_vive1", "비브라늄 1,000개", store, "vive1");
		Make.Button(p.panel_vibe, "btn_vive2", "비브라늄 5,000개", store, "vive2");
		Make.Button(p.panel_vibe, "btn_vive3", "비브라늄 20,000개", store, "vive3");

		// The gadgets: those the player taps float beside the screen, the others sit in the world.
		UFOShop shop = Make.Add<UFOShop>(Make.Obj("UFOShop"));
		// stuffs holds eight gadgets, each tagged with its UFO_Stuff value. The first four are
		// placed with Local against mainCam, 1.5 apart at y 6, 4.5, 3 and 1.5, and the last four
		// with Hidden in the world.
		shop.stuffs = new GameObject[8];
		shop.stuffs[0] = Gadget<Amplifier>(Local("Amplifier", mainCam, 4.6f, 6, 10, false), UFO_Stuff.Amplifier);
		shop.stuffs[1] = Gadget<Timemachine>(Local("Timemachine", mainCam, 4.6f, 4.5f, 10, false), UFO_Stuff.Timemachine);
		shop.stuffs[2] = Gadget<ChestDetector>(Local("ChestDetector", mainCam, 4.6f, 3, 10, false), UFO_Stuff.ChestDetector);
		// The detector's glow label goes on stuffs[2] after Gadget returns; it is created with the
		// false flag.
		shop.stuffs[2].GetComponent<ChestDetector>().effect = Make.Label(shop.stuffs[2], "glow", "황금보물상자 발견!", false).gameObject;
		shop.stuffs[3] = Gadget<MineralChanger>(Local("MineralChanger", mainCam, 4.6f, 1.5f, 10, false), UFO_Stuff.MineralChanger);
		shop.stuffs[4] = Gadget<MoneyCollector>(Hidden("MoneyCollector", 8.6f, -120), UFO_Stuff.MoneyCollector);
		shop.stuffs[5] = Gadget<AmplifierOfDrillBoundary>(Hidden("AmplifierOfDrillBoundary", 2, 1), UFO_Stuff.AmplifierOfDrillBoundary);
		shop.stuffs[6] = Gadget<TradeLicense>(Hidden("TradeLicense", 9.8f, 3), UFO_Stuff.TradeLicense);
		shop.stuffs[7] = Gadget<ArtificialInteligence>(Hidden("ArtificialIntelligence", 2, 11), UFO_Stuff.ArtificialIntelligence);

		GameObject sky = Hidden("UFO_Sky", 8, 9);
		// Clicking the hidden sky UFO calls open_panel_ufo on ui.
		Make.Add<ClickAndCallFunc>(sky).callback = new EventDelegate(ui, "open_panel_ufo");
		shop.UFO_Sky = sky;

		// -76.5 is Talker's height for depth 25. It is built with Make.At rather than Talker, so
		// it gets no wispTown, and its talk ends in UFO_UnderGround's TalkEnd.
		GameObject under = Make.At("UFO_UnderGround", null, 4, -76.5f);
		UFO_UnderGround ufo = Make.Add<UFO_UnderGround>(under);
		Animator animator = Make.Add<Animator>(under);
		animator.clip = Make.Clip(1f, "TalkStart", 1.5f, "TalkEnd", 3f, "AnimationFinish");
		// The Animator and AudioSource are both added disabled.
		animator.enabled = false;
		Make.Add<AudioSource>(under).enabled = false;
		TalkEvent_Start talk = Make.Add<TalkEvent_Start>(under);
		talk.talks = new string[]
		{
			"안녕, 지구인!",
			"우리는 비브라늄을 가공해 장비를 만들 수 있어.",
			"하늘에 있는 우리 UFO로 찾아와!"
		};
		talk.endingNotify = new EventDelegate(ufo, "TalkEnd");
		shop.UFO_UnderGround = under;

		// Both UFOs are also handed to center as quest 7's objects.
		center.q7_obj_ufo = under;
		center.q7_obj_ufoshop = sky;
	}

	/// <summary>
	/// A gadget's upgrade panel: its power, the vibranium needed and the upgrade button's caption.
	/// </summary>
	static T Upgrade<T>(GameObject parent, string name) where T : MonoBehaviour
	{
		GameObject go = Make.Obj(name, parent, false);
		T p = Make.Add<T>(go);
		// T only guarantees MonoBehaviour, so power, neededVibranum and label_btn are set by name.
		Make.Set(p, "power", Make.Label(go, "label_power"));
		Make.Set(p, "neededVibranum", Make.Label(go, "label_neededVibranum"));
		// The button starts with an empty caption, and the UILabel on the button's own object is
		// stored as label_btn.
		Make.Set(p, "label_btn", Make.Button(go, "btn_upgrade", "", p, "upgrade").GetComponent<UILabel>());
		return p;
	}

	/// <summary>
	/// A one-time gadget's panel: the vibranium needed and the craft button.
	/// </summary>
	static T Craft<T>(GameObject parent, string name) where T : MonoBehaviour
	{
		GameObject go = Make.Obj(name, parent, false);
		T p = Make.Add<T>(go);
		// The field is named label_needVibranum, while the child object is named
		// label_neededVibranum.
		Make.Set(p, "label_needVibranum", Make.Label(go, "label_neededVibranum"));
		// The craft button calls upgrade, the same method name the upgrade panels use.
		Make.Set(p, "btn_craft", Make.Button(go, "btn_craft", "제작하기", p, "upgrade").gameObject);
		return p;
	}

	/// <summary>
	/// A world object that starts inactive.
	/// </summary>
	static GameObject Hidden(string name, float x, float y)
	{
		// The parent is null, and the object is deactivated here, so every caller gets an inactive
		// world object.
		GameObject go = Make.At(name, null, x, y);
		go.SetActive(false);
		return go;
	}

	static GameObject Gadget<T>(GameObject go, UFO_Stuff stuff) where T : UFOSTUFF
	{
		// T is constrained to UFOSTUFF, so stuffName is set directly without Make.Set. go is
		// returned so the call can be stored straight into stuffs.
		Make.Add<T>(go).stuffName = stuff;
		return go;
	}
}
