using UnityEngine;

/// <summary>
/// Shop for the drill's parts: drills, engines and fans. Every table is indexed by the integer value
/// of a DrillId, EngineId or FanId. The parts come in tiers: tier 1 is Basic, tiers 2 to 12 are
/// named after mineral 2 to 12 (Copper to Californium), tier 13 is Uranium (drill and fan only) and
/// tiers 14 to 18 are the sword sets 1 to 4 and earth.
/// </summary>
public class ShopOfDrill : MonoBehaviour {

	/// <summary>
	/// Craft recipes, indexed [part, mineral], at most four minerals per part. Entries left unset
	/// are zero and ask for nothing.
	/// </summary>
	public static ulong [,] TABLE_CRAFT_DRILL = new ulong[100,100];
	public static ulong [,] TABLE_CRAFT_ENGINE = new ulong[100,100];
	public static ulong [,] TABLE_CRAFT_FAN = new ulong[100,100];

	private static ShopOfDrill instance;

	/// <summary>
	/// Element i is the part with id i+1; Awake writes that id into each prefab's name tag.
	/// </summary>
	public GameObject[] prefab_Drills;
	public GameObject[] prefab_Engines;
	public GameObject[] prefab_Fans;

	private ENUM.StateOfPurchase[] Drill_PurchaseState = new ENUM.StateOfPurchase[100];
	private ENUM.StateOfPurchase[] Engine_PurchaseState = new ENUM.StateOfPurchase[100];
	private ENUM.StateOfPurchase[] Fan_PurchaseState = new ENUM.StateOfPurchase[100];

	private ulong[] TABLE_DRILL_UNLOCKCOST = new ulong[100];
	private ulong[] TABLE_ENGINE_UNLOCKCOST = new ulong[100];
	private ulong[] TABLE_FAN_UNLOCKCOST = new ulong[100];

	private ulong[] TABLE_DRILL_POWER = new ulong[100];
	private ulong[] TABLE_ENGINE_POWER = new ulong[100];
	private ulong[] TABLE_FAN_POWER = new ulong[100];

	/// <summary>
	/// Multiplies the worn parts' summed power; 1 means none.
	/// </summary>
	private float[] TABLE_ENGINE_BUSTER = new float[100];

	//--------------------------------------------- public flowMethod---------------------------------------------
	public ENUM.StateOfPurchase getDrillPurchaseState(ENUM.DrillId id){
		return Drill_PurchaseState[(int)id];
	}

	public ENUM.StateOfPurchase getEnginePurchaseState(ENUM.EngineId id){
		return Engine_PurchaseState[(int)id];
	}

	public ENUM.StateOfPurchase getFanPurchaseState(ENUM.FanId id){
		return Fan_PurchaseState[(int)id];
	}

	/// <summary>
	/// Each get returns a new instance of the part's prefab, so the caller owns it and must destroy it.
	/// </summary>
	public GameObject getDrill(ENUM.DrillId id){
		return (GameObject)Object.Instantiate(prefab_Drills[(int)id - 1]);
	}

	public GameObject getEngine(ENUM.EngineId id){
		return (GameObject)Object.Instantiate(prefab_Engines[(int)id - 1]);
	}

	public GameObject getFan(ENUM.FanId id){
		return (GameObject)Object.Instantiate(prefab_Fans[(int)id - 1]);
	}

	public string getDrillNameOfKorea(ENUM.DrillId id){
		return prefab_Drills[(int)id - 1].GetComponent<NameTagDrill>().NameOfKorea;
	}

	public string getEngineNameOfKorea(ENUM.EngineId id){
		return prefab_Engines[(int)id - 1].GetComponent<NameTagEngine>().NameOfKorea;
	}

	public string getFanNameOfKorea(ENUM.FanId id){
		return prefab_Fans[(int)id - 1].GetComponent<NameTagFan>().NameOfKorea;
	}

	public string getDrillExplain(ENUM.DrillId id){
		return prefab_Drills[(int)id - 1].GetComponent<NameTagDrill>().Explain;
	}

	public string getEngineExplain(ENUM.EngineId id){
		return prefab_Engines[(int)id - 1].GetComponent<NameTagEngine>().Explain;
	}

	public string getFanExplain(ENUM.FanId id){
		return prefab_Fans[(int)id - 1].GetComponent<NameTagFan>().Explain;
	}

	public ulong getDrillUnlockCost(ENUM.DrillId id){
		return TABLE_DRILL_UNLOCKCOST[(int)id];
	}

	public ulong getEngineUnlockCost(ENUM.EngineId id){
		return TABLE_ENGINE_UNLOCKCOST[(int)id];
	}

	public ulong getFanUnlockCost(ENUM.FanId id){
		return TABLE_FAN_UNLOCKCOST[(int)id];
	}

	public ulong getDrillPower(ENUM.DrillId id){
		return TABLE_DRILL_POWER[(int)id];
	}

	public ulong getEnginePower(ENUM.EngineId id){
		return TABLE_ENGINE_POWER[(int)id];
	}

	public ulong getFanPower(ENUM.FanId id){
		return TABLE_FAN_POWER[(int)id];
	}

	public float getEngineBuster(ENUM.EngineId id){
		return TABLE_ENGINE_BUSTER[(int)id];
	}

	//-------------------------------------------------------------------
	public bool unLockDrill(ENUM.DrillId id, Cargo cargo){
		return unLock(Drill_PurchaseState, (int)id, TABLE_DRILL_UNLOCKCOST[(int)id], cargo);
	}

	public bool unLockEngine(ENUM.EngineId id, Cargo cargo){
		return unLock(Engine_PurchaseState, (int)id, TABLE_ENGINE_UNLOCKCOST[(int)id], cargo);
	}

	public bool unLockFan(ENUM.FanId id, Cargo cargo){
		return unLock(Fan_PurchaseState, (int)id, TABLE_FAN_UNLOCKCOST[(int)id], cargo);
	}

	/// <summary>
	/// A crafted normal part is worn at once; a crafted sword part is worn with its whole set, and
	/// only once the set's three parts are all owned.
	/// </summary>
	public bool craftDrill(ENUM.DrillId id, Cargo cargo, Drill drill){
		if(!craft(Drill_PurchaseState, (int)id, TABLE_CRAFT_DRILL, cargo))
			return false;
		if(id >= ENUM.DrillId.SwordDrill_1){
			equipSwordSet(drill, id - ENUM.DrillId.SwordDrill_1);
		}else{
			takeOffSwordSet(drill);
			drill.equipDrill(id);
		}
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
		FileManager.getInstance().save();
		return true;
	}

	public bool craftEngine(ENUM.EngineId id, Cargo cargo, Drill drill){
		if(!craft(Engine_PurchaseState, (int)id, TABLE_CRAFT_ENGINE, cargo))
			return false;
		if(id >= ENUM.EngineId.SwordEngine_1){
			equipSwordSet(drill, id - ENUM.EngineId.SwordEngine_1);
		}else{
			takeOffSwordSet(drill);
			drill.equipEngine(id);
		}
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
		FileManager.getInstance().save();
		return true;
	}

	public bool craftFan(ENUM.FanId id, Cargo cargo, Drill drill){
		if(!craft(Fan_PurchaseState, (int)id, TABLE_CRAFT_FAN, cargo))
			return false;
		if(id >= ENUM.FanId.SwordFan_1){
			equipSwordSet(drill, id - ENUM.FanId.SwordFan_1);
		}else{
			takeOffSwordSet(drill);
			drill.equipFan(id);
		}
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
		FileManager.getInstance().save();
		return true;
	}

	private bool unLock(ENUM.StateOfPurchase[] states, int id, ulong cost, Cargo cargo){
		if(!cargo.moneyDecrease(cost)){
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.money);
		states[id] = ENUM.StateOfPurchase.Unlock;
		FileManager.getInstance().save();
		return true;
	}

	/// <summary>
	/// Checks, then consumes minerals 1 to 26 as ShopOfCargo.craft does, and marks the part Have.
	/// Crafting needs the Unlock state exactly; any failure plays the fail sound.
	/// </summary>
	private bool craft(ENUM.StateOfPurchase[] states, int id, ulong[,] recipe, Cargo cargo){
		if(states[id] != ENUM.StateOfPurchase.Unlock){
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
		for(int i = 1; i < 27; i++){
			if(cargo.getMineralAmount((ENUM.MineralId)i) < recipe[id, i]){
				SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
				return false;
			}
		}
		for(int i = 1; i < 27; i++){
			cargo.unloadMineral((ENUM.MineralId)i, recipe[id, i]);
		}
		states[id] = ENUM.StateOfPurchase.Have;
		return true;
	}

	/// <summary>
	/// Puts every worn sword part back to its Basic part, as the cards do before a normal part goes on.
	/// </summary>
	private void takeOffSwordSet(Drill drill){
		if(drill.getCurFanId() >= ENUM.FanId.SwordFan_1)
			drill.equipFan(ENUM.FanId.BasicFan);
		if(drill.getCurEngineId() >= ENUM.EngineId.SwordEngine_1)
			drill.equipEngine(ENUM.EngineId.BasicEngine);
		if(drill.getCurDrillId() >= ENUM.DrillId.SwordDrill_1)
			drill.equipDrill(ENUM.DrillId.BasicDrill);
	}

	/// <summary>
	/// Set 0 is SwordX_1, set 4 SwordX_earth. Nothing is worn unless all three parts are Have.
	/// </summary>
	private void equipSwordSet(Drill drill, int set){
		ENUM.DrillId drillId = ENUM.DrillId.SwordDrill_1 + set;
		ENUM.EngineId engineId = ENUM.EngineId.SwordEngine_1 + set;
		ENUM.FanId fanId = ENUM.FanId.SwordFan_1 + set;
		if(Drill_PurchaseState[(int)drillId] == ENUM.StateOfPurchase.Have &&
		   Engine_PurchaseState[(int)engineId] == ENUM.StateOfPurchase.Have &&
		   Fan_PurchaseState[(int)fanId] == ENUM.StateOfPurchase.Have){
			drill.equipEngine(engineId);
			drill.equipDrill(drillId);
			drill.equipFan(fanId);
		}
	}

	//-----------------------------------------------------
	public void save(){
		for(int i = 0; i < 20; i++){
			PlayerPrefs.SetInt("drillPurchase_shop" + i.ToString(), (int)Drill_PurchaseState[i]);
			PlayerPrefs.SetInt("enginePurchase_shop" + i.ToString(), (int)Engine_PurchaseState[i]);
			PlayerPrefs.SetInt("fanPurchase_shop" + i.ToString(), (int)Fan_PurchaseState[i]);
		}
	}

	private void load(){
		// On the first run, the defaults set in Awake are kept.
		if(FileManager.isFirst())
			return;
		for(int i = 0; i < 20; i++){
			Drill_PurchaseState[i] = (ENUM.StateOfPurchase)PlayerPrefs.GetInt("drillPurchase_shop" + i.ToString());
			Engine_PurchaseState[i] = (ENUM.StateOfPurchase)PlayerPrefs.GetInt("enginePurchase_shop" + i.ToString());
			Fan_PurchaseState[i] = (ENUM.StateOfPurchase)PlayerPrefs.GetInt("fanPurchase_shop" + i.ToString());
		}
	}

	//----------------------------------flowMethod------------------------
	void Awake () {
		FileManager.getInstance().addSaveFucns(new FileManager.saveFunc(save));
		instance = this;
		// The Basic parts always start out owned. load() may overwrite them.
		Drill_PurchaseState[(int)ENUM.DrillId.BasicDrill] = ENUM.StateOfPurchase.Have;
		Engine_PurchaseState[(int)ENUM.EngineId.BasicEngine] = ENUM.StateOfPurchase.Have;
		Fan_PurchaseState[(int)ENUM.FanId.BasicFan] = ENUM.StateOfPurchase.Have;
		setNameTagIds();
		init_tiers();
		load();
	}

	public static ShopOfDrill getInstance(){
		return instance;
	}

	private void setNameTagIds(){
		for(int i = 0; i < prefab_Drills.Length; i++)
			prefab_Drills[i].GetComponent<NameTagDrill>().id = (ENUM.DrillId)(i + 1);
		for(int i = 0; i < prefab_Engines.Length; i++)
			prefab_Engines[i].GetComponent<NameTagEngine>().id = (ENUM.EngineId)(i + 1);
		for(int i = 0; i < prefab_Fans.Length; i++)
			prefab_Fans[i].GetComponent<NameTagFan>().id = (ENUM.FanId)(i + 1);
	}

	//--------------------------------init tables------------------------

	/// <summary>
	/// Unlock cost of each tier, index 0 being tier 1 (Basic, owned from the start).
	/// </summary>
	private static readonly ulong[] TIER_UNLOCKCOST = {
		0, 500, 5000, 50000, 300000, 2000000, 10000000, 50000000, 300000000,
		1000000000, 5000000000, 30000000000, 200000000000,
		1000000000000, 2000000000000, 5000000000000, 10000000000000, 20000000000000};

	/// <summary>
	/// Drill power of each tier; the engine and the fan of a tier give half of it.
	/// </summary>
	private static readonly ulong[] TIER_POWER = {
		10, 50, 300, 2000, 10000, 50000, 200000, 1000000, 3000000,
		10000000, 50000000, 200000000, 2000000000,
		10000000000, 50000000000, 200000000000, 1000000000000, 3000000000000};

	/// <summary>
	/// Recipe of each tier from 2 on, index 0 being tier 2: two minerals with their amounts. Tiers 2
	/// to 13 take their namesake mineral and the one before it; the sword sets take rare ones.
	/// </summary>
	private static readonly int[,] TIER_RECIPE = {
		{(int)ENUM.MineralId.Copper, 50, (int)ENUM.MineralId.Coal, 100},
		{(int)ENUM.MineralId.Silver, 50, (int)ENUM.MineralId.Copper, 100},
		{(int)ENUM.MineralId.Gold, 100, (int)ENUM.MineralId.Silver, 200},
		{(int)ENUM.MineralId.Platinum, 100, (int)ENUM.MineralId.Gold, 200},
		{(int)ENUM.MineralId.Diamond, 200, (int)ENUM.MineralId.Platinum, 400},
		{(int)ENUM.MineralId.Tantalizer, 200, (int)ENUM.MineralId.Diamond, 400},
		{(int)ENUM.MineralId.FayaNite, 300, (int)ENUM.MineralId.Tantalizer, 600},
		{(int)ENUM.MineralId.BlackOpal, 300, (int)ENUM.MineralId.FayaNite, 600},
		{(int)ENUM.MineralId.RubyDiamond, 500, (int)ENUM.MineralId.BlackOpal, 1000},
		{(int)ENUM.MineralId.Obsidian, 500, (int)ENUM.MineralId.RubyDiamond, 1000},
		{(int)ENUM.MineralId.Californium, 1000, (int)ENUM.MineralId.Obsidian, 2000},
		{(int)ENUM.MineralId.Uranium238, 1000, (int)ENUM.MineralId.Californium, 2000},
		{(int)ENUM.MineralId.Uranium235, 200, (int)ENUM.MineralId.Plutonium1, 500},
		{(int)ENUM.MineralId.Plutonium2, 200, (int)ENUM.MineralId.Polonium1, 500},
		{(int)ENUM.MineralId.Polonium2, 200, (int)ENUM.MineralId.Ainsitanium1, 500},
		{(int)ENUM.MineralId.Ainsitanium2, 200, (int)ENUM.MineralId.Uranium234, 20},
		{(int)ENUM.MineralId.Unobtainium, 500, (int)ENUM.MineralId.Viberanum, 100}};

	/// <summary>
	/// Fills every table from the tiers. Drills and fans have ids equal to their tier; engines have
	/// no Uranium tier, so engine id i is tier i below SwordEngine_1 and tier i+1 from it on. The
	/// engine buster is 1 but for the sword engines: 1.5, rising by 0.5 a set.
	/// </summary>
	private void init_tiers(){
		for(int tier = 1; tier <= TIER_POWER.Length; tier++){
			ulong[] recipe = new ulong[27];
			if(tier >= 2){
				recipe[TIER_RECIPE[tier - 2, 0]] = (ulong)TIER_RECIPE[tier - 2, 1];
				recipe[TIER_RECIPE[tier - 2, 2]] = (ulong)TIER_RECIPE[tier - 2, 3];
			}

			TABLE_DRILL_UNLOCKCOST[tier] = TIER_UNLOCKCOST[tier - 1];
			TABLE_FAN_UNLOCKCOST[tier] = TIER_UNLOCKCOST[tier - 1];
			TABLE_DRILL_POWER[tier] = TIER_POWER[tier - 1];
			TABLE_FAN_POWER[tier] = TIER_POWER[tier - 1] / 2;
			for(int i = 1; i < 27; i++){
				TABLE_CRAFT_DRILL[tier, i] = recipe[i];
				TABLE_CRAFT_FAN[tier, i] = recipe[i];
			}

			if(tier == (int)ENUM.DrillId.UraniumDrill)
				continue;
			int engine = tier < (int)ENUM.DrillId.UraniumDrill ? tier : tier - 1;
			TABLE_ENGINE_UNLOCKCOST[engine] = TIER_UNLOCKCOST[tier - 1];
			TABLE_ENGINE_POWER[engine] = TIER_POWER[tier - 1] / 2;
			TABLE_ENGINE_BUSTER[engine] = tier > (int)ENUM.DrillId.UraniumDrill ? 1f + 0.5f * (tier - (int)ENUM.DrillId.UraniumDrill) : 1f;
			for(int i = 1; i < 27; i++){
				TABLE_CRAFT_ENGINE[engine, i] = recipe[i];
			}
		}
	}
}
