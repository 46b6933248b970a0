/*
 * Builds the game scene in code, adding each object's components and filling the fields an editor
 * would otherwise set. Build runs in a fixed order: World sets up the camera, scrolling, earth,
 * cargo, drill, miners, chests and managers; Shops fills the shop prefab tables; the GUI root
 * follows. The static fields keep objects that later steps reuse, so a step must run after the one
 * that sets what it reads.
 */
using ENUM;
using UnityEngine;

/// <summary>
/// Scene 3, the game: every script of the game scene, created once and wired as the inspector
/// would; the GUI lives under "UI Root/Camera", the world around "Main Camera".
/// </summary>
public static partial class GameScene
{
	static GameObject mainCam, gui;
	static Camera guiCam;
	static UIparent ui;
	static Scrolling scrolling;
	static Earth earth;
	static Cargo cargo;
	static AudioListener listener;
	static UIButton btnTop, btnBottom;
	static ShopOfMiner minerShop;

	public static void Build()
	{
		World();
		Shops();
		// The GUI comes after the world, so Earth has loaded the depth when its scripts start.
		gui = Make.Gui(out guiCam);
		// Make.Gui returns the camera object, so its parent is the "UI Root" that carries
		// UIparent.
		ui = Make.Add<UIparent>(gui.transform.parent.gameObject);
		ui.gui_Cam = guiCam;
		Hud();
		Panels();
		Quests();
		Ufo();
	}

	static Sprite[] Sprites(string prefix, int count)
	{
		Sprite[] sprites = new Sprite[count];
		// Each sprite is named prefix plus the MineralId name of index i; with prefix "" and count
		// 27, index 0 gives "None" and index 25 gives "Viberanum".
		for (int i = 0; i < count; i++) sprites[i] = new Sprite(prefix + ((MineralId)i));
		return sprites;
	}

	static GameObject Local(string name, GameObject parent, float x, float y, float z, bool active = true)
	{
		// Unlike Make.At, which sets a world position, this sets the position relative to the
		// parent, so the child moves with it.
		GameObject go = Make.Obj(name, parent, active);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static void World()
	{
		mainCam = Make.Obj("Main Camera");
		mainCam.tag = "MainCamera";
		mainCam.transform.position = new Vector3(Scrolling.x_position, 5, -10);
		Make.Add<Camera>(mainCam);
		listener = Make.Add<AudioListener>(mainCam);
		scrolling = Make.Add<Scrolling>(mainCam);
		// As a child 5 units in front of the camera, the inactive blocker scrolls with the view.
		scrolling.clickDisabled_collider = Local("clickDisabled", mainCam, 0, 0, 5, false);

		// Two clouds: i = 0 gives (3, 8), i = 1 gives (9, 9).
		for (int i = 0; i < 2; i++) Make.Add<cloudMove>(Make.At("cloud", null, 3 + 6 * i, 8 + i, 5));

		// Script execution order: the control tower loads the quest states before Earth's Start
		// asks for quest 40.
		center = Make.Add<ControllCenter>(Make.At("ControllTower", null, 10.3f, 3));

		GameObject earthObj = Make.Obj("Earth");
		earth = Make.Add<Earth>(earthObj);
		earth.prefab_tunnel = Engine.Prefab("tunnel");
		earth.prefab_explode = Engine.Prefab("explode");
		// Added to the prefab, so every explosion instance carries a particle system.
		Make.Add<ParticleSystem>(earth.prefab_explode);
		// An empty array rather than null.
		earth.tunnelObj_List = new GameObject[0];
		earth.bottom = new GameObject[] { Make.At("bottom1", earthObj, 4, -6, 5), Make.At("bottom2", earthObj, 4, -9, 5) };

		GameObject cargoObj = Make.At("Cargo", null, 9.8f, 1.2f);
		cargo = Make.Add<Cargo>(cargoObj);
		Make.Add<CargoPanelOpen_whenClicked>(cargoObj);
		cargo.curCargo = Make.At("hold", cargoObj, 9.8f, 1.2f);

		GameObject drillObj = Make.At("Drill", null, 4, 0);
		Drill drill = Make.Add<Drill>(drillObj);
		// These placeholders only mark the slots: Drill.swapPart moves each new part to the
		// placeholder's position and parent, then destroys the placeholder.
		drill.curDrill = Make.At("drill", drillObj, 4, -1);
		drill.curEngine = Make.At("engine", drillObj, 4, 1);
		drill.curFan = Make.At("fan", drillObj, 4.8f, 1);

		GameObject miners = Make.Obj("MinerManagement");
		Make.Add<TableLevels>(miners);
		MinerManagement mm = Make.Add<MinerManagement>(miners);
		mm.mainCam = mainCam.transform;
		// Indices 0 to 26, one sprite per MineralId value.
		mm.sprite_minerals = Sprites("", 27);
		mm.miner_empty = Engine.Prefab("miner");
		// The Miner and the "mineral" child with its renderer, Animation and MineralAni belong to
		// the prefab, so each miner made from it has them.
		Miner miner = Make.Add<Miner>(mm.miner_empty);
		GameObject found = Make.Obj("mineral", mm.miner_empty);
		Make.Add<SpriteRenderer>(found);
		Make.Add<Animation>(found);
		miner.mineralani = Make.Add<MineralAni>(found);
		mm.wall3000 = Engine.Prefab("wall");

		ChestManager chests = Make.Add<ChestManager>(Make.Obj("ChestManager"));
		chests.Chest_prefab = Engine.Prefab("chest");
		Make.Add<SpriteRenderer>(chests.Chest_prefab);
		Make.Add<Chest>(chests.Chest_prefab);
		chests.prefab_goldChest = Engine.Prefab("goldChest");
		Make.Add<SpriteRenderer>(chests.prefab_goldChest);
		// The gold chest prefab differs from the plain one only by isgold.
		Make.Add<Chest>(chests.prefab_goldChest).isgold = true;

		// The chest popup starts hidden, 8 units in front of the camera, so it stays in view while
		// scrolling.
		GameObject popup = Local("ChestGui", mainCam, 0, 0, 8, false);
		Make.Add<SpriteRenderer>(popup);
		ChestGui chestGui = Make.Add<ChestGui>(popup);
		chestGui.sp_openedChest = new Sprite("openedChest");
		chestGui.sp_closedChest = new Sprite("closedChest");
		chestGui.sp_openedChest_gold = new Sprite("openedChest_gold");
		chestGui.sp_closedChest_gold = new Sprite("closedChest_gold");
		chestGui.sp_money = new Sprite("money");
		chestGui.sp_vibranum = new Sprite("vibranum");
		chestGui.sp_moneyOrVibranum = Make.Add<SpriteRenderer>(Make.Obj("reward", popup));
		chestGui.label_reward = Make.Label(popup, "label_reward");

		mineralChestManager mineralChests = Make.Add<mineralChestManager>(Make.Obj("mineralChestManager"));
		mineralChests.prefab_MineralChest = Engine.Prefab("mineralChest");
		Make.Add<SpriteRenderer>(mineralChests.prefab_MineralChest);
		Make.Add<mineralChest>(mineralChests.prefab_MineralChest);

		Make.Add<Timer>(Make.Obj("Timer"));
		GameObject sound = Make.Obj("SoundManager");
		Make.Add<AudioSource>(sound);
		Make.Add<SoundManager>(sound).clips = new AudioClip[] { new AudioClip("click"), new AudioClip("fail"), new AudioClip("money"), new AudioClip("craft") };
		Make.Add<autosave>(Make.Obj("autosave"));
		// Make.Set writes the field by reflection, because it is not public.
		Make.Set(Make.Add<managerOF_ADs>(Make.Obj("managerOF_ADs")), "androidGameId", "1000001");
		Make.Add<waitTimeAds>(Make.Obj("waitTimeAds"));
	}

	/// <summary>
	/// Index 0 is empty so index i matches cargo id i and part tier i; index 1 is the Basic name.
	/// </summary>
	static readonly string[] mineralNames = { "", "기본", "구리", "은", "금", "백금", "다이아몬드", "탄탈석", "페이나이트", "블랙오팔", "붉은다이아", "흑요석", "캘리포늄", "우라늄" };
	static readonly string[] swordNames = { "빛의 검", "어둠의 검", "맹세의 검", "시간의 검", "땅의 검" };
	static readonly string[] swordExplains =
	{
		"낮에는 드릴파워가 2배가 됩니다.",
		"밤에는 드릴파워가 2배가 됩니다.",
		"땅을 뚫을 때마다 10초 동안 드릴파워가 100배가 됩니다.",
		"낮과 밤이 바뀔 때 15초 동안 드릴파워가 10배가 됩니다.",
		"5000km부터 7000km까지 드릴파워가 50배가 됩니다."
	};

	/// <summary>
	/// Part names: ids 1 to 13 after the minerals, then the five sword sets.
	/// </summary>
	static string PartName(int id, int swordFrom, string kind)
	{
		// Drill id 5 with swordFrom 14 gives mineralNames[5] + " 드릴"; drill id 15 gives
		// swordNames[1] + " 드릴".
		return (id < swordFrom ? mineralNames[id] : swordNames[id - swordFrom]) + " " + kind;
	}

	static void Shops()
	{
		ShopOfCargo cargoShop = Make.Add<ShopOfCargo>(Make.Obj("ShopOfCargo"));
		// Element id - 1 holds id, the same zero-based layout ShopOfDrill reads with (int)id - 1.
		cargoShop.prefab_Cargos = new GameObject[11];
		for (int id = 1; id <= 11; id++)
		{
			GameObject hold = Engine.Prefab("cargo_" + (CargoId)id);
			NameTagCargo tag = Make.Add<NameTagCargo>(hold);
			tag.id = (CargoId)id;
			tag.NameOfKorea = mineralNames[id] + " 화물칸";
			cargoShop.prefab_Cargos[id - 1] = hold;
		}

		// Index 0 is empty so index i matches MinerId i.
		string[] minerNames = { "", "기본 광부", "ESP 광부", "태솔로닉스 1급", "옵메멕스 1급", "솔로닉스 1급", "ESP 광부 2급", "태솔로닉스 2급", "옵메멕스 2급", "솔로닉스 2급", "ESP 광부 3급", "태솔로닉스 3급" };
		minerShop = Make.Add<ShopOfMiner>(Make.Obj("ShopOfMiner"));
		minerShop.prefab_Miners = new GameObject[11];
		for (int id = 1; id <= 11; id++)
		{
			GameObject body = Engine.Prefab("minerBody_" + (MinerId)id);
			NameTagMiner tag = Make.Add<NameTagMiner>(body);
			tag.id = (MinerId)id;
			tag.NameOfKorea = minerNames[id];
			// The same Animator is added to the body and handed to AnimationAdjust.
			Make.Add<AnimationAdjust>(body).ani = Make.Add<Animator>(body);
			minerShop.prefab_Miners[id - 1] = body;
		}

		ShopOfDrill drillShop = Make.Add<ShopOfDrill>(Make.Obj("ShopOfDrill"));
		// Ids 1 to 18 run from BasicDrill through SwordDrill_earth.
		drillShop.prefab_Drills = new GameObject[18];
		for (int id = 1; id <= 18; id++)
		{
			GameObject part = Engine.Prefab("drill_" + (DrillId)id);
			NameTagDrill tag = Make.Add<NameTagDrill>(part);
			tag.NameOfKorea = PartName(id, (int)DrillId.SwordDrill_1, "드릴");
			if (id >= (int)DrillId.SwordDrill_1)
			{
				// The set runs from 0 to 4 and picks both the description and the sword component;
				// e.g. id 16 gives set 2, the third description and Sword_swear.
				int set = id - (int)DrillId.SwordDrill_1;
				tag.Explain = swordExplains[set];
				GameObject effect = Make.Obj("effect", part);
				if (set == 0) Make.Add<Sword_bright>(part).effect = effect;
				if (set == 1) Make.Add<Sword_darknight>(part).effect = effect;
				if (set == 2) Make.Add<Sword_swear>(part).effect = effect;
				if (set == 3) Make.Add<Sword_time>(part).effect = effect;
				if (set == 4) Make.Add<Sward_earth>(part).effect = effect;
			}
			drillShop.prefab_Drills[id - 1] = part;
		}
		// There is no Uranium engine, so there are 17 engines and the sword engines start at id
		// 13.
		drillShop.prefab_Engines = new GameObject[17];
		for (int id = 1; id <= 17; id++)
		{
			GameObject part = Engine.Prefab("engine_" + (EngineId)id);
			NameTagEngine tag = Make.Add<NameTagEngine>(part);
			tag.NameOfKorea = PartName(id, (int)EngineId.SwordEngine_1, "엔진");
			// Sword engines and fans get only the description; only the drill carries the sword
			// component and its effect child.
			if (id >= (int)EngineId.SwordEngine_1) tag.Explain = swordExplains[id - (int)EngineId.SwordEngine_1];
			drillShop.prefab_Engines[id - 1] = part;
		}
		drillShop.prefab_Fans = new GameObject[18];
		for (int id = 1; id <= 18; id++)
		{
			GameObject part = Engine.Prefab("fan_" + (FanId)id);
			NameTagFan tag = Make.Add<NameTagFan>(part);
			tag.NameOfKorea = PartName(id, (int)FanId.SwordFan_1, "팬");
			if (id >= (int)FanId.SwordFan_1) tag.Explain = swordExplains[id - (int)FanId.SwordFan_1];
			// Every fan prefab spins at zSpd 360, the same value as the fan in the opening scenes.
			Make.Add<RationObj>(part).zSpd = 360;
			drillShop.prefab_Fans[id - 1] = part;
		}
	}
}
