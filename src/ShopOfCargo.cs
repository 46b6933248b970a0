/*
 * Runs the cargo shop: it holds the per-cargo capacity, unlock-cost and craft-recipe tables, the
 * per-mineral sale price, Viberanum exchange rate and display-name tables, and the purchase state
 * of each cargo. A cargo moves from locked to Unlock by paying money in unLock, then to Have by
 * spending the recipe minerals in craft, which also equips it; both steps save through
 * FileManager. Awake must run first: it registers save with FileManager, marks BasicCargo as
 * owned, fills every table, indexes the cargo prefabs by id name, and finally loads saved states,
 * which on a non-first run replace the defaults. Other code reaches the shop through the static
 * getInstance.
 */
using UnityEngine;
using System.Collections;

public class ShopOfCargo : MonoBehaviour {
	
	
	/// <summary>
	/// Recipe table indexed [cargo id, mineral id]; an entry left at 0 means that mineral is not
	/// needed, so a cargo with no entries, such as BasicCargo, needs no minerals to craft.
	/// </summary>
	public static ulong [,] TABLE_CRAFT = new ulong[100,100];
	
	private static ShopOfCargo instance;
	public GameObject[] prefab_Cargos;
	/// <summary>
	/// Purchase state per cargo id; only indexes 0 to 11 are saved and loaded.
	/// </summary>
	private ENUM.StateOfPurchase[] Cargo_PurchaseState = new ENUM.StateOfPurchase[100];
	
	
	
	
	/// <summary>
	/// Maps a cargo id name (CargoId.ToString()) to its prefab, filled by setHashTable.
	/// </summary>
	private Hashtable CargoList = new Hashtable();
	
	
	/// <summary>
	/// Capacities are indexed by cargo id, mineral prices and exchange rates by mineral id; ids not
	/// filled in the init methods read as 0.
	/// </summary>
	private ulong[] TABLE_CAPACITY = new ulong[50];
	private ulong[] TABLE_MINERALCOST = new ulong[100];
	
	private float[] TABLE_VIBRANUMTOMINERAL = new float[100];
	
	
	private ulong[] TABLE_UNLOCKCOST = new ulong[100];
	
	
	/// <summary>
	/// Display names indexed by mineral id; static, so getKoreaNameOfMineral works without an
	/// instance once Awake has filled it.
	/// </summary>
	public static string[] mineralKoreaName = new string[100];
	
	
	
	
	//--------------------------------------------- public flowMethod---------------------------------------------
	public ENUM.StateOfPurchase getCargoPurchaseState(ENUM.CargoId id){ 
		return Cargo_PurchaseState[(int)id];
	}
	
	public ulong getCargo_MaxCapacity(ENUM.CargoId id){
		return TABLE_CAPACITY[(int)id];
	}
	
	public ulong getCargo_UnlockCost(ENUM.CargoId id){
		return TABLE_UNLOCKCOST[(int)id];
	}
	
	
	public GameObject getCargo(ENUM.CargoId id)
	{
		// Returns a new instance of the cargo prefab rather than the stored prefab. An id with no
		// prefab gives null from the Hashtable, which Instantiate cannot accept.
		return (GameObject)Object.Instantiate((GameObject)CargoList[id.ToString()]);		
	}
	
	public string getNameOfKorea(ENUM.CargoId id){
		// Reads the name from the stored prefab directly, without instantiating it.
		GameObject game= (GameObject)CargoList[id.ToString()];
		return game.GetComponent<NameTagCargo>().NameOfKorea;
	}
	
	//----------------------------------------------------------------------
	public ulong getMineralCost(ENUM.MineralId id){
		return TABLE_MINERALCOST[(int)id];
	}
	
	
	public void sellMineral(ENUM.MineralId id, Cargo cargo){
		
		// Asks unloadMineral for the cargo's whole stock of this mineral and pays for the amount
		// it returns.
		ulong amount =cargo.unloadMineral(id, cargo.getMineralAmount(id));
		// amount is unsigned, so this fails only when nothing was unloaded.
		if(amount <= 0)
		{
			//code for sell failed!
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return;
		}
		//code for sell success!
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.money);
		// Without a TradeLicense instance the price multiplier stays 1.
		ulong ratio = 1;
		if(TradeLicense.getInstance() != null){
			ratio = (ulong)TradeLicense.getInstance().getPower();
		}
		// Payment is price × amount × ratio; for example 10 Gold at 16 each with a multiplier of 2
		// gives 320.
		cargo.moneyIncrease(TABLE_MINERALCOST[(int)id]*(amount*ratio));
		
		
	}
	//-------------------------------------------------------------------
	public bool unLock(ENUM.CargoId id, Cargo cargo)	{
		// moneyDecrease returning false means the purchase failed, and the purchase state is left
		// unchanged.
		if(!cargo.moneyDecrease(TABLE_UNLOCKCOST[(int)id])){
			//codes for buy failed!
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
		//codes for buy success!
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.money);
		// Unlock only allows crafting; craft sets Have later.
		Cargo_PurchaseState[(int)id] = ENUM.StateOfPurchase.Unlock;
		FileManager.getInstance().save();
		return true;
		
	}
	
	public bool craft(ENUM.CargoId id, Cargo cargo)
	{
		// Crafting requires the Unlock state, so a locked cargo or one already in Have is refused.
		if(Cargo_PurchaseState[(int)id] != ENUM.StateOfPurchase.Unlock)
		{
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
		
		//---------For check that you have enough resource to make that cargo
		for(int i =1; i <27; i++)
		{
			// Mineral ids 1 through 26 are checked against the recipe, and all are checked before
			// any is consumed, so a failed craft leaves the cargo untouched; CopperCargo, for
			// instance, needs 4 Gold and 4 Silver.
			if(cargo.getMineralAmount((ENUM.MineralId)i) < TABLE_CRAFT[(int)id,i])
			{
				SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
				return false;
			}
		}
		
		//---------consume resources 
		for(int i =1; i <27; i++)	
		{
			// Unloads each recipe amount, including zeros for minerals the recipe does not use.
			cargo.unloadMineral((ENUM.MineralId)i, TABLE_CRAFT[(int)id,i]);
		}
		
		//--------change state of cargo to 'HAVE'
		Cargo_PurchaseState[(int)id] = ENUM.StateOfPurchase.Have;
		cargo.equipCargo(id);
		
		//code for success
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
		FileManager.getInstance().save();
		return true;
	}
	
	
	public bool ChangeVibranumToMineral(Cargo cargo, ENUM.MineralId id){
		// Rates of 1 or more mean minerals gained per Viberanum; rates below 1 mean several
		// Viberanum per mineral, handled in the first branch.
		float mineralsPerVibranum = getInstance().getAmountOneVibranumToMineral(id);
		
		int amountOfSubMineral;
		int amountOfGetMineral;
		if(mineralsPerVibranum < 1) {
			// For example 0.2 gives 1/0.2 = 5 Viberanum for one mineral, rounded so that float
			// error cannot drop it by one. A table value of 0 leads to rounding infinity.
			amountOfSubMineral = Mathf.RoundToInt(1/mineralsPerVibranum);
			amountOfGetMineral = 1;
		}
		
		else {
			amountOfSubMineral = 1;
			// The rate is truncated to int: Gold at 1000 gives 1000 Gold for one Viberanum.
			amountOfGetMineral =(int)mineralsPerVibranum ;			
		}
		
		// Fails if the gained minerals would push the cargo over its maximum capacity; for example
		// Coal at 10000 per Viberanum needs 10000 free units.
		if(cargo.getCurCapacity() + (ulong)amountOfGetMineral > cargo.getMaxCapacity()){
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
		
		// Then fails if the cargo holds fewer Viberanum than the price, e.g. 2 for one Obsidian at
		// rate 0.5.
		if(cargo.getMineralAmount(ENUM.MineralId.Viberanum)  < (ulong)amountOfSubMineral)	{
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
		Debug.Log(amountOfSubMineral);
		Debug.Log(mineralsPerVibranum);
		// Both checks passed, so Viberanum is unloaded first and the mineral loaded second; no
		// save is triggered here.
		cargo.unloadMineral(ENUM.MineralId.Viberanum,(ulong) amountOfSubMineral);
		cargo.loadMineral(id,(ulong) amountOfGetMineral);
		
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
		return true;
		
	}
	
	public float getAmountOneVibranumToMineral(ENUM.MineralId id){
		// Ids not set in init_vibranumToMineral return 0.
		return TABLE_VIBRANUMTOMINERAL[(int)id];
	}
	
	//-----------------------------------------------------

	public void save(){
		// Writes purchase states for cargo ids 0 to 11 as ints under keys cargoPurchase_shop0 to
		// cargoPurchase_shop11.
		for(int i=0; i< 12; i++){
			PlayerPrefs.SetInt("cargoPurchase_shop"+i.ToString(),(int)Cargo_PurchaseState[i]);
		}
	}
	
	
	private void load(){
		// On the first run nothing is read, so the defaults from Awake, with BasicCargo as Have,
		// stay in place.
		if(FileManager.isFirst())
				return;
		for(int i=0; i< 12; i++){
			// Reads back the same twelve keys; a missing key reads as PlayerPrefs' default 0 and
			// is cast to StateOfPurchase.
			Cargo_PurchaseState[i] = (ENUM.StateOfPurchase)PlayerPrefs.GetInt("cargoPurchase_shop"+i.ToString());
		}
		
	}
	
	
	//----------------------------------flowMethod------------------------	
	void Awake () {
		// Registers save before anything else so FileManager holds it for later saves.
		FileManager.getInstance().addSaveFucns(new FileManager.saveFunc(save));
		instance = this;
		// BasicCargo starts owned; this must precede load, which may overwrite it on later runs.
		Cargo_PurchaseState[(int)ENUM.CargoId.BasicCargo] =ENUM.StateOfPurchase.Have;		
		init_costMineral();
		init_costUnlockTable();	
		init_craftTable();
		init_capacity();
		init_MineralKoreaName();
		init_vibranumToMineral();
		// The prefab index needs prefab_Cargos assigned, and each prefab must carry a
		// NameTagCargo.
		setHashTable();
		// Loading comes last so saved states replace the defaults set above.
		load();
	}
	
	public static ShopOfCargo getInstance(){
		return instance;
	}
	
	
	
	private void setHashTable()
	{
		for(int i =0; i < prefab_Cargos.Length; i++){
			// Keys are the id's enum name; Hashtable.Add throws if two prefabs carry the same id.
			CargoList.Add(prefab_Cargos[i].GetComponent<NameTagCargo>().id.ToString(),prefab_Cargos[i]);
		}
	}

	//--------------------------------init tables------------------------
	
	private void init_vibranumToMineral()
	{
		// Values of 1 or more are minerals per Viberanum (10000 Coal for one); values below 1 mean
		// several Viberanum per mineral, so 0.2 for Californium costs 5.
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Coal] = 10000f;
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Copper] = 5000f;
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Silver] = 3000f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Gold] = 1000f;
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Platinum] = 800f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Diamond] = 300f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Tantalizer] = 100f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.FayaNite] = 50f;
		
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.BlackOpal] = 5f;
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.RubyDiamond] = 1f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Obsidian] = 0.5f;
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Californium] = 0.2f;
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Uranium238] = 40f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Uranium235] = 10f;
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Uranium234] = 2f;
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Plutonium1] = 30f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Plutonium2] = 5f;
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Plutonium3] = 0.5f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Polonium1] = 20f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Polonium2] = 1f;
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Polonium3] = 0.2f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Ainsitanium1] =30f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Ainsitanium2] = 1f;
		// 0.1 means 10 Viberanum buy one Ainsitanium3.
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Ainsitanium3] = 0.1f;
		
		TABLE_VIBRANUMTOMINERAL[(int)ENUM.MineralId.Unobtainium] = 0.1f;
	}
	
	//cavapacity
	private void init_capacity()
	{
		// Maximum load per cargo id, returned by getCargo_MaxCapacity.
		TABLE_CAPACITY[(int)ENUM.CargoId.BasicCargo] = 1000;
		TABLE_CAPACITY[(int)ENUM.CargoId.CopperCargo] = 5000;
		TABLE_CAPACITY[(int)ENUM.CargoId.SilverCargo] = 30000;
		TABLE_CAPACITY[(int)ENUM.CargoId.GoldCargo] = 250000;
		TABLE_CAPACITY[(int)ENUM.CargoId.PlatinumCargo] = 500000;
		TABLE_CAPACITY[(int)ENUM.CargoId.DiamondCargo] = 1000000;
		TABLE_CAPACITY[(int)ENUM.CargoId.TantalizerCargo] = 2000000;
		TABLE_CAPACITY[(int)ENUM.CargoId.FayanightCargo] = 5000000;
		TABLE_CAPACITY[(int)ENUM.CargoId.BlackopalCargo] = 10000000;
		TABLE_CAPACITY[(int)ENUM.CargoId.RedDiamondCargo] = 25000000;
		TABLE_CAPACITY[(int)ENUM.CargoId.ObsidianCargo] = 50000000;
		
	}
	
	private void init_costMineral()
	{
		// Sale price in money for one unit of each mineral, used by sellMineral and
		// getMineralCost.
		TABLE_MINERALCOST[(int)ENUM.MineralId.Coal] = 1;
		TABLE_MINERALCOST[(int)ENUM.MineralId.Copper] = 2;
		TABLE_MINERALCOST[(int)ENUM.MineralId.Silver] = 4;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Gold] = 16;
		TABLE_MINERALCOST[(int)ENUM.MineralId.Platinum] = 32;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Diamond] = 64;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Tantalizer] = 250;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.FayaNite] = 500;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.BlackOpal] = 1000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.RubyDiamond] = 5000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Obsidian] = 10000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Californium] = 50000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Uranium238] = 100;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Uranium235] = 2000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Uranium234] = 50000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Plutonium1] = 1000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Plutonium2] = 20000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Plutonium3] = 500000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Polonium1] = 5000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Polonium2] = 200000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Polonium3] = 50000000;
		
		TABLE_MINERALCOST[(int)ENUM.MineralId.Ainsitanium1] = 5000;
		TABLE_MINERALCOST[(int)ENUM.MineralId.Ainsitanium2] = 200000;
		TABLE_MINERALCOST[(int)ENUM.MineralId.Ainsitanium3] = 50000000;
		// Viberanum also has a sale price, so it can be sold like any other mineral.
		TABLE_MINERALCOST[(int)ENUM.MineralId.Viberanum] = 5000;	
		TABLE_MINERALCOST[(int)ENUM.MineralId.Unobtainium] = 6000;
	}
	
	private void init_costUnlockTable()
	{
		// Money charged by unLock per cargo id; several values, such as 3500000000, exceed the int
		// range and fit only because the table is ulong.
		TABLE_UNLOCKCOST[(int)ENUM.CargoId.BasicCargo]	=	100;
		TABLE_UNLOCKCOST[(int)ENUM.CargoId.CopperCargo] = 	1600;
		TABLE_UNLOCKCOST[(int)ENUM.CargoId.SilverCargo] = 20000;
		TABLE_UNLOCKCOST[(int)ENUM.CargoId.GoldCargo] = 350000;
		TABLE_UNLOCKCOST[(int)ENUM.CargoId.PlatinumCargo] = 3500000;
		TABLE_UNLOCKCOST[(int)ENUM.CargoId.DiamondCargo] = 35000000;
		TABLE_UNLOCKCOST[(int)ENUM.CargoId.TantalizerCargo] = 350000000;
		TABLE_UNLOCKCOST[(int)ENUM.CargoId.FayanightCargo] = 3500000000;
		TABLE_UNLOCKCOST[(int)ENUM.CargoId.BlackopalCargo] = 35000000000;
		TABLE_UNLOCKCOST[(int)ENUM.CargoId.RedDiamondCargo] = 500000000000;
		TABLE_UNLOCKCOST[(int)ENUM.CargoId.ObsidianCargo] = 10000000000000;
		
	}
	
	
	public static string getKoreaNameOfMineral(ENUM.MineralId id){
		// None gets a fixed placeholder; an id never filled in returns null.
		if(id == ENUM.MineralId.None)
			return "none";
		return mineralKoreaName[(int)id];
		
	}
	
	private void init_MineralKoreaName(){
		// Display names per mineral id, read by getKoreaNameOfMineral.
		mineralKoreaName[(int)ENUM.MineralId.Coal] = "석탄";
		mineralKoreaName[(int)ENUM.MineralId.Copper] = "구리";
		mineralKoreaName[(int)ENUM.MineralId.Silver] = "은";
		mineralKoreaName[(int)ENUM.MineralId.Gold] = "금";
		mineralKoreaName[(int)ENUM.MineralId.Platinum] = "백금";
		mineralKoreaName[(int)ENUM.MineralId.Diamond] = "다이아몬드";
		mineralKoreaName[(int)ENUM.MineralId.Tantalizer] = "탄탈석";
		mineralKoreaName[(int)ENUM.MineralId.FayaNite] = "페이나이트";
		mineralKoreaName[(int)ENUM.MineralId.BlackOpal] = "블랙오팔";
		mineralKoreaName[(int)ENUM.MineralId.RubyDiamond] = "붉은다이아";
		mineralKoreaName[(int)ENUM.MineralId.Obsidian] = "흑요석";
		mineralKoreaName[(int)ENUM.MineralId.Californium] =  "캘리포늄";
		mineralKoreaName[(int)ENUM.MineralId.Uranium238] = "우라늄238";
		mineralKoreaName[(int)ENUM.MineralId.Uranium235] = "우라늄235";
		mineralKoreaName[(int)ENUM.MineralId.Uranium234] = "우라늄234";
		mineralKoreaName[(int)ENUM.MineralId.Plutonium1] = "플루토늄1";
		mineralKoreaName[(int)ENUM.MineralId.Plutonium2] = "플루토늄2";
		mineralKoreaName[(int)ENUM.MineralId.Plutonium3] = "플루토늄3";
		mineralKoreaName[(int)ENUM.MineralId.Polonium1] = "폴로늄1";
		mineralKoreaName[(int)ENUM.MineralId.Polonium2] = "폴로늄2";
		mineralKoreaName[(int)ENUM.MineralId.Polonium3] = "폴로늄3";
		mineralKoreaName[(int)ENUM.MineralId.Ainsitanium1] = "아인시타늄1";
		mineralKoreaName[(int)ENUM.MineralId.Ainsitanium2] = "아인시타늄2";
		mineralKoreaName[(int)ENUM.MineralId.Ainsitanium3] = "아인시타늄3";
		mineralKoreaName[(int)ENUM.MineralId.Viberanum] = "비브라늄";
		mineralKoreaName[(int)ENUM.MineralId.Unobtainium] = "언옵티늄";
	}
	
	private void init_craftTable(){
		//copperCargo
		TABLE_CRAFT[(int)ENUM.CargoId.CopperCargo, (int)ENUM.MineralId.Gold] = 4;
		TABLE_CRAFT[(int)ENUM.CargoId.CopperCargo, (int)ENUM.MineralId.Silver] = 4;
		//silverCargo
		TABLE_CRAFT[(int)ENUM.CargoId.SilverCargo, (int)ENUM.MineralId.Gold] = 40;
		TABLE_CRAFT[(int)ENUM.CargoId.SilverCargo, (int)ENUM.MineralId.Platinum] = 2;
		//goldCargo
		TABLE_CRAFT[(int)ENUM.CargoId.GoldCargo, (int)ENUM.MineralId.Gold] = 500;
		TABLE_CRAFT[(int)ENUM.CargoId.GoldCargo, (int)ENUM.MineralId.Platinum] = 200;
		TABLE_CRAFT[(int)ENUM.CargoId.GoldCargo, (int)ENUM.MineralId.Diamond] = 20;
		TABLE_CRAFT[(int)ENUM.CargoId.GoldCargo, (int)ENUM.MineralId.Uranium238] = 10;
		
		//platinumCarg
		TABLE_CRAFT[(int)ENUM.CargoId.PlatinumCargo, (int)ENUM.MineralId.Gold] = 5000;
		TABLE_CRAFT[(int)ENUM.CargoId.PlatinumCargo, (int)ENUM.MineralId.Platinum] = 1000;
		TABLE_CRAFT[(int)ENUM.CargoId.PlatinumCargo, (int)ENUM.MineralId.Diamond] = 200;

		//diamondCargo
		TABLE_CRAFT[(int)ENUM.CargoId.DiamondCargo, (int)ENUM.MineralId.Diamond] = 50000;
		
		//tantalizerCargo
		TABLE_CRAFT[(int)ENUM.CargoId.TantalizerCargo, (int)ENUM.MineralId.Uranium238] = 2000;
		
		//fayaNightCargo
		TABLE_CRAFT[(int)ENUM.CargoId.FayanightCargo, (int)ENUM.MineralId.Platinum] = 500;
		
		//blackOpalCargo
		TABLE_CRAFT[(int)ENUM.CargoId.BlackopalCargo, (int)ENUM.MineralId.FayaNite] = 10000;
		TABLE_CRAFT[(int)ENUM.CargoId.BlackopalCargo, (int)ENUM.MineralId.Polonium1] = 500;
		
		//redDiamondCargo
		TABLE_CRAFT[(int)ENUM.CargoId.RedDiamondCargo, (int)ENUM.MineralId.Polonium1] = 10000;
		
		//obsidianCargo
		TABLE_CRAFT[(int)ENUM.CargoId.ObsidianCargo, (int)ENUM.MineralId.BlackOpal] = 100000;
		TABLE_CRAFT[(int)ENUM.CargoId.ObsidianCargo, (int)ENUM.MineralId.RubyDiamond] = 1000;
		TABLE_CRAFT[(int)ENUM.CargoId.ObsidianCargo, (int)ENUM.MineralId.Polonium1] = 50000;
	}
	
	

}
