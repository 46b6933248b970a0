/*
 * Runs the miner shop: it counts hired miners, tracks the highest miner type bought (LastMiner),
 * the type in use (currentMiner) and an owned flag per type, and holds the hire-cost, upgrade-cost
 * and speed tables. Hire adds a miner for money up to maxHire; the two upgrade methods buy the
 * next type for money or Viberanum and switch MinerManagement to it; changeMiner switches only to
 * owned types. Awake marks BasicMiner owned, registers save with FileManager, fills the tables,
 * indexes the miner prefabs and then loads saved values. ChestManager reads the hired count to
 * place chests.
 */
using UnityEngine;
using System.Collections;

public class ShopOfMiner : MonoBehaviour {
	
	public Panel_Miner panel_miner;
	
	private static ShopOfMiner instance;
	public GameObject[] prefab_Miners;
	
	/// <summary>
	/// Number of hired miners, starting at 1 and capped by maxHire in Hire.
	/// </summary>
	private int minerNum = 1;
	
	private ENUM.MinerId LastMiner = ENUM.MinerId.BasicMiner;
	private ENUM.MinerId currentMiner = ENUM.MinerId.BasicMiner;
	
	/// <summary>
	/// Owned flag per miner id; saved as one comma-separated string of all 50 entries.
	/// </summary>
	public bool[] haveMinerList = new bool[50];

	private Hashtable minerList = new Hashtable();
	
	public const int maxHire = 7;
	
	private ulong[] TABLE_HIRECOST = new ulong[100];
	private ulong[] TABLE_UPGRADECOST = new ulong[100];
	private float[] TABLE_MINERSPEED = new float[100];
	
	
	public void save(){
		PlayerPrefs.SetInt("minerNum_shop", minerNum);
		PlayerPrefs.SetInt("curMinerId_shop", (int)LastMiner);
		PlayerPrefs.SetInt("currentMiner_shop", (int)currentMiner);
		
		PlayerPrefs.SetString("haveMinerList_shop", getHaveMinerSaveString());
	}
	
	
	private void load(){
		if(FileManager.isFirst()) return;	// 게임 최초 실행일때.
		
		minerNum = PlayerPrefs.GetInt("minerNum_shop");
		// The fallback is currentMiner, read before currentMiner itself is loaded on the next
		// line, so it still holds its initial BasicMiner.
		LastMiner = (ENUM.MinerId)PlayerPrefs.GetInt("curMinerId_shop", (int)currentMiner);
		currentMiner = (ENUM.MinerId)PlayerPrefs.GetInt("currentMiner_shop");
		// Every type up to LastMiner counts as owned, e.g. LastMiner at index 2 marks ids 0, 1 and
		// 2.
		for(int i=0; i<=(int)LastMiner; i++){
			haveMinerList[i]=true;
		}
		
		// With no saved string the fallback serializes the current flags, which already include
		// BasicMiner from Awake and the types marked above.
		string getHaveMinerString = PlayerPrefs.GetString("haveMinerList_shop",getHaveMinerSaveString());
		string[] deStringArray = getHaveMinerString.Split(new char[]{','});
		if(deStringArray[(int)ENUM.MinerId.BasicMiner].Equals("False")){ //if you dont have even basic miner, then that 'getHaveMinerString' has not.
			getHaveMinerString = getHaveMinerSaveString();
		}
			
		// The string is split again so a replacement from the previous step is used; bool.Parse
		// then accepts the True/False text written by getHaveMinerSaveString.
		deStringArray = getHaveMinerString.Split(new char[]{','});
		for(int i=0; i<deStringArray.Length; i++){
			haveMinerList[i] = bool.Parse(deStringArray[i]);
		}
		
		
		// BasicMiner is forced owned whatever the saved string said.
		haveMinerList[(int)ENUM.MinerId.BasicMiner] = true;
	}
	
	private string getHaveMinerSaveString()
	{
		string returnString =string.Empty;
		// Produces text such as "True,False,..." with a comma between entries and none after the
		// last.
		for( int i =0; i < haveMinerList.Length; i++)
		{
			returnString += haveMinerList[i].ToString();
			if(i+1 != haveMinerList.Length)
				returnString += ",";
		}
		return returnString;
	}
	
	
	//-------------------------public flow Method ----------------------
	
	public ENUM.MinerId getCurMiner(){
		return currentMiner;
	}
	
	public ENUM.MinerId getHeightestLevelMinerIHave(){
		
		// Scans ids from 1 and returns the one before the first unowned id: owning 0, 1 and 2 but
		// not 3 gives 2. If every id up to End-2 is owned, LastMiner is returned.
		for(int i =1; i < (int)ENUM.MinerId.End-1; i++)	{
			bool isHave = getHavingStateOfMiner((ENUM.MinerId)i);
			
			if(!isHave){
				return (ENUM.MinerId)(i-1);
			}
		}
		return LastMiner;
	}
	
	//-----------------------miner self const
	public int getHiredMinerNumber(){
		return minerNum;
	}
	
	//----------------------cost 
	public ulong getHireCost(){
		// Price of the next hire; with 1 miner hired it reads index 2, which is 200.
		return TABLE_HIRECOST[minerNum+1];
	}
	
	public string getMinerNameOfKorea(ENUM.MinerId id){
		GameObject game = (GameObject)minerList[id.ToString()];
		return game.GetComponent<NameTagMiner>().NameOfKorea;
	}
	
	public ulong getUpgradeCost(ENUM.MinerId id){
		return TABLE_UPGRADECOST[(int)id];
	}
	
	//--------------------self minerSpeedTable const
	public float getMinerSpeed(ENUM.MinerId id){
		return TABLE_MINERSPEED[(int)id];
	}
	
	//-------------------prefab table 
	public GameObject getMinerPrefab(ENUM.MinerId id){
		return (GameObject)minerList[id.ToString()];	
	}
	
	
	//-------------------------function flow method--------------------
	
	public bool Hire(Cargo cargo, MinerManagement minerManager){
		//hired maxSize over!
		if(minerNum >=  maxHire){
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
		
			
		//not enough money
		if(!cargo.moneyDecrease(TABLE_HIRECOST[minerNum + 1])) {
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
		// The count rises only after payment, so the price is TABLE_HIRECOST[old count + 1]: going
		// from 6 to 7 miners costs 10000000.
		minerNum += 1;
		minerManager.addMiner();
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.money);
		// Hiring saves at once through FileManager.
		FileManager.getInstance().save();
		return true;
	}
	
	public void changeMiner(ENUM.MinerId id){
		// Switching to a type that is not owned is silently ignored.
		if(!getHavingStateOfMiner(id)) return;
		currentMiner = id;
		MinerManagement.getInstance().changeMiner(currentMiner);
	}
	
	
	public bool getHavingStateOfMiner(ENUM.MinerId id){
		return haveMinerList[(int)id];
	}
	
	
	public bool UpgradeMiner(Cargo cargo, MinerManagement minerManager){
		// Price of the next level, taken from TABLE_UPGRADECOST[LastMiner + 1]; past the last type
		// it fails. Unlike hiring, this does not save immediately.
		if(LastMiner + 1 >= ENUM.MinerId.End || !cargo.moneyDecrease(TABLE_UPGRADECOST[(int)LastMiner + 1])){
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.money);
		LastMiner = LastMiner + 1;
		haveMinerList[(int)LastMiner] = true;
		currentMiner = LastMiner;
		minerManager.changeMiner(currentMiner);
		
		return true;
	}
	
	public bool UpgradeMiner_AS_Vibera(Cargo cargo, MinerManagement minerManager){
		
		// Same next-level price as UpgradeMiner, but counted in Viberanum units and checked
		// against the stored amount before anything is unloaded; e.g. when LastMiner + 1 is
		// ObmemexClass2 the price is 5000 Viberanum.
		if(LastMiner + 1 >= ENUM.MinerId.End || cargo.getMineralAmount(ENUM.MineralId.Viberanum) < TABLE_UPGRADECOST[(int)LastMiner + 1]){
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
			
		cargo.unloadMineral(ENUM.MineralId.Viberanum, TABLE_UPGRADECOST[(int)LastMiner + 1]);
							 
							 SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
		// After paying, the new type becomes owned and in use, and MinerManagement switches to it.
		LastMiner = LastMiner + 1;
		haveMinerList[(int)LastMiner] = true;
		currentMiner = LastMiner;
		minerManager.changeMiner(currentMiner);
		
		return true;
	}
	
	//-------------------------flow Method-----------------
	
	// Use this for initialization
	void Awake()
	{
		// BasicMiner is marked owned before load so the fallback string in load includes it.
		haveMinerList[(int)ENUM.MinerId.BasicMiner] = true;
		instance = this;
		FileManager.getInstance().addSaveFucns(new FileManager.saveFunc(save));
		init_MinerSpeedTable();
		init_costHireTable();
		init_CostUpgradeTable();
		setHashTable();
		load();
	}
	
	public static ShopOfMiner getInstance()
	{
		return instance;
	}
	
	
	private void setHashTable()
	{
		for(int i =0; i < prefab_Miners.Length; i++){
			minerList.Add(prefab_Miners[i].GetComponent<NameTagMiner>().id.ToString(),prefab_Miners[i]);
		}
	}
	
	//---------------table init------------------------------
	
	private void init_MinerSpeedTable()
	{
		// Speed per miner id, returned by getMinerSpeed; ids not listed read as 0.
		TABLE_MINERSPEED[(int)ENUM.MinerId.BasicMiner] = 1;
		TABLE_MINERSPEED[(int)ENUM.MinerId.ESPminer] = 1.5f;
		TABLE_MINERSPEED[(int)ENUM.MinerId.TaesolronixClass1] = 2;
		TABLE_MINERSPEED[(int)ENUM.MinerId.ObmemexClass1] = 3.5f;
		TABLE_MINERSPEED[(int)ENUM.MinerId.SolronixClass1] = 4;
		TABLE_MINERSPEED[(int)ENUM.MinerId.ESPminerClass2] = 4.5f;
		TABLE_MINERSPEED[(int)ENUM.MinerId.TaesolronixClass2] = 5;
		TABLE_MINERSPEED[(int)ENUM.MinerId.ObmemexClass2] = 5.5f;
		TABLE_MINERSPEED[(int)ENUM.MinerId.SolronixClass2] = 6;
		TABLE_MINERSPEED[(int)ENUM.MinerId.ESPminerClass3] = 6.5f;
		TABLE_MINERSPEED[(int)ENUM.MinerId.TaesolronixClass3] = 7;
		
	}
	
	
	private void init_costHireTable()
	{
		// Hire prices indexed by the miner count after hiring; Hire reaches at most index 7
		// because of maxHire.
		TABLE_HIRECOST[0] = 200;
		TABLE_HIRECOST[1] = 200;
		TABLE_HIRECOST[2] = 200;
		TABLE_HIRECOST[3] = 5000;
		TABLE_HIRECOST[4] = 20000;
		TABLE_HIRECOST[5] = 550000;
		TABLE_HIRECOST[6] = 2000000;
		TABLE_HIRECOST[7] = 10000000;
		TABLE_HIRECOST[8] = 650000;
		TABLE_HIRECOST[9] = 4200000;
		TABLE_HIRECOST[10] = 13500000;
	}

	private void init_CostUpgradeTable()
	{
		// Price per target miner id, charged in money by UpgradeMiner or in Viberanum by
		// UpgradeMiner_AS_Vibera.
		TABLE_UPGRADECOST[(int)ENUM.MinerId.BasicMiner] = 0;
		TABLE_UPGRADECOST[(int)ENUM.MinerId.ESPminer] = 10000000;
		TABLE_UPGRADECOST[(int)ENUM.MinerId.TaesolronixClass1] = 50000000;
		TABLE_UPGRADECOST[(int)ENUM.MinerId.ObmemexClass1] = 200000000;
		TABLE_UPGRADECOST[(int)ENUM.MinerId.SolronixClass1] = 1000000000;
		TABLE_UPGRADECOST[(int)ENUM.MinerId.ESPminerClass2] = 6000000000;
		TABLE_UPGRADECOST[(int)ENUM.MinerId.TaesolronixClass2] = 40000000000;
		TABLE_UPGRADECOST[(int)ENUM.MinerId.ObmemexClass2] = 5000;
		TABLE_UPGRADECOST[(int)ENUM.MinerId.SolronixClass2] = 7000;
		TABLE_UPGRADECOST[(int)ENUM.MinerId.ESPminerClass3] = 8000;
		TABLE_UPGRADECOST[(int)ENUM.MinerId.TaesolronixClass3] = 9000;
		
	}
}
