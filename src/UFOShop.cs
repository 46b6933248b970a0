/*
 * Runs the UFO upgrade shop: a grid keeps, for each ENUM.UFO_Stuff row, the current level, base
 * cost, cost step, base power, power step and level cap. Awake fills the grid with level 0,
 * indexes the stuff objects by their stuffName text and registers save; Start then loads the saved
 * levels and shows only the objects whose level is above 0. upgrade_Stuff checks the Viberanum
 * stock and the cap, charges the cost at the current level, raises the level and triggers a full
 * save. Power and cost both grow linearly with level.
 */
using UnityEngine;
using System.Collections;

public class UFOShop : MonoBehaviour {
	private enum order
	{
		level,
		initcost,
		increasecost,
		initpower,
		increasepower,
		max
	}

	/// <summary>
	/// Ten rows by six columns addressed through the order enum; init_table fills eight rows and
	/// the others stay zero.
	/// </summary>
	float[,] table = new float[10,6];
	//	level,  비브라늄갯수, 비브라늄갯수증가치, Power, 파워증가치, 맥스레벨
	public GameObject UFO_UnderGround;
	public GameObject UFO_Sky;
	public GameObject[] stuffs;
	Hashtable stuffs_hashtable = new Hashtable();

	static UFOShop instance;
	
	/// <summary>
	/// Levels start at 0 here; load overwrites them afterwards, so only the level column ever comes
	/// from a save.
	/// </summary>
	void init_table()
	{

		table[(int)ENUM.UFO_Stuff.Amplifier,(int)order.level] = 0; 
		table[(int)ENUM.UFO_Stuff.Amplifier,(int)order.initcost] = 100;
		table[(int)ENUM.UFO_Stuff.Amplifier,(int)order.increasecost] = 50;
		table[(int)ENUM.UFO_Stuff.Amplifier,(int)order.initpower] = 1.2f;
		table[(int)ENUM.UFO_Stuff.Amplifier,(int)order.increasepower] = 0.5f;
		table[(int)ENUM.UFO_Stuff.Amplifier,(int)order.max] = 300;

		table[(int)ENUM.UFO_Stuff.MineralChanger,(int)order.level] = 0; 
		table[(int)ENUM.UFO_Stuff.MineralChanger,(int)order.initcost] = 2500;
		table[(int)ENUM.UFO_Stuff.MineralChanger,(int)order.increasecost] = 0;
		table[(int)ENUM.UFO_Stuff.MineralChanger,(int)order.initpower] = 0f;
		table[(int)ENUM.UFO_Stuff.MineralChanger,(int)order.increasepower] = 0f;
		table[(int)ENUM.UFO_Stuff.MineralChanger,(int)order.max] = 300;
		
		table[(int)ENUM.UFO_Stuff.ChestDetector,(int)order.level] = 0; 
		table[(int)ENUM.UFO_Stuff.ChestDetector,(int)order.initcost] = 10000;
		table[(int)ENUM.UFO_Stuff.ChestDetector,(int)order.increasecost] = 0;
		table[(int)ENUM.UFO_Stuff.ChestDetector,(int)order.initpower] = 0f;
		table[(int)ENUM.UFO_Stuff.ChestDetector,(int)order.increasepower] = 0f;
		table[(int)ENUM.UFO_Stuff.ChestDetector,(int)order.max] = 300;

		table[(int)ENUM.UFO_Stuff.Timemachine,(int)order.level] = 0; 
		table[(int)ENUM.UFO_Stuff.Timemachine,(int)order.initcost] = 1000;
		table[(int)ENUM.UFO_Stuff.Timemachine,(int)order.increasecost] = 200;
		table[(int)ENUM.UFO_Stuff.Timemachine,(int)order.initpower] = 2f;
		table[(int)ENUM.UFO_Stuff.Timemachine,(int)order.increasepower] = 1;
		table[(int)ENUM.UFO_Stuff.Timemachine,(int)order.max] = 95;

		table[(int)ENUM.UFO_Stuff.MoneyCollector,(int)order.level] = 0; 
		table[(int)ENUM.UFO_Stuff.MoneyCollector,(int)order.initcost] = 6000;
		table[(int)ENUM.UFO_Stuff.MoneyCollector,(int)order.increasecost] = 500;
		table[(int)ENUM.UFO_Stuff.MoneyCollector,(int)order.initpower] = 0.8f;
		table[(int)ENUM.UFO_Stuff.MoneyCollector,(int)order.increasepower] = 1f;
		table[(int)ENUM.UFO_Stuff.MoneyCollector,(int)order.max] = 10;

		table[(int)ENUM.UFO_Stuff.AmplifierOfDrillBoundary,(int)order.level] = 0; 
		table[(int)ENUM.UFO_Stuff.AmplifierOfDrillBoundary,(int)order.initcost] = 3000;
		table[(int)ENUM.UFO_Stuff.AmplifierOfDrillBoundary,(int)order.increasecost] = 3000;
		table[(int)ENUM.UFO_Stuff.AmplifierOfDrillBoundary,(int)order.initpower] = 0.1f;
		table[(int)ENUM.UFO_Stuff.AmplifierOfDrillBoundary,(int)order.increasepower] = 0.3f;
		table[(int)ENUM.UFO_Stuff.AmplifierOfDrillBoundary,(int)order.max] = 4;

		table[(int)ENUM.UFO_Stuff.TradeLicense,(int)order.level] = 0; 
		table[(int)ENUM.UFO_Stuff.TradeLicense,(int)order.initcost] = 5000;
		table[(int)ENUM.UFO_Stuff.TradeLicense,(int)order.increasecost] = 5000;
		table[(int)ENUM.UFO_Stuff.TradeLicense,(int)order.initpower] = 2f;
		table[(int)ENUM.UFO_Stuff.TradeLicense,(int)order.increasepower] = 1f;
		table[(int)ENUM.UFO_Stuff.TradeLicense,(int)order.max] = 10;

		table[(int)ENUM.UFO_Stuff.ArtificialIntelligence,(int)order.level] = 0; 
		table[(int)ENUM.UFO_Stuff.ArtificialIntelligence,(int)order.initcost] = 16000;
		table[(int)ENUM.UFO_Stuff.ArtificialIntelligence,(int)order.increasecost] = 0;
		table[(int)ENUM.UFO_Stuff.ArtificialIntelligence,(int)order.initpower] = 0f;
		table[(int)ENUM.UFO_Stuff.ArtificialIntelligence,(int)order.increasepower] = 0f;
		table[(int)ENUM.UFO_Stuff.ArtificialIntelligence,(int)order.max] = 1;
	}

	public float getInitPower(ENUM.UFO_Stuff stuff)
	{
		return table [(int)stuff, (int)order.initpower];
	}

	public float getIncreasePower(ENUM.UFO_Stuff stuff)
	{
		return table [(int)stuff, (int)order.increasepower];
	}
	

	/// <summary>
	/// Writes one float per row under "ufoshop_stufflevel" followed by the row number, including
	/// the unfilled rows.
	/// </summary>
	public void save()
	{
		for (int i = 0; i < this.table.GetLength(0); i++) {
			PlayerPrefs.SetFloat("ufoshop_stufflevel" + i, table[i,(int)order.level]);
		}
	}

	void load()
	{
		// On a first run the level-0 values from init_table stay.
		if(FileManager.isFirst()) return;
		for (int i = 0; i < this.table.GetLength(0); i++) {
			table[i,(int)order.level] = PlayerPrefs.GetFloat("ufoshop_stufflevel" + i);
		}
	}


	// Use this for initialization
	void Start () {
		load ();
		// stuffs[i] is matched to table row i, so the array must follow the ENUM.UFO_Stuff order
		// for the right object to show.
		for (int i = 0 ;i < stuffs.Length; i++) {
			if (table[i,(int)order.level] != 0) {
				((GameObject)stuffs_hashtable[stuffs[i].GetComponent<UFOSTUFF>().stuffName.ToString()]).SetActive(true);
			}else{
				((GameObject)stuffs_hashtable[stuffs[i].GetComponent<UFOSTUFF>().stuffName.ToString()]).SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Level 0 and level 1 both yield the base power; for example Amplifier at level 3 gives 1.2 +
	/// 2 * 0.5 = 2.2.
	/// </summary>
	public float getPower(ENUM.UFO_Stuff stuff)
	{
		if (table [(int)stuff,(int)order.level] == 0) {
			return table[(int)stuff,(int)order.initpower]; 
		} else {
			return table[(int)stuff,(int)order.initpower] + (table[(int)stuff,(int)order.level]-1)*table[(int)stuff,(int)order.increasepower];
		}
	}
	
	/// <summary>
	/// Same linear rule for cost: Timemachine at level 3 needs 1000 + 2 * 200 = 1400; the ulong
	/// cast drops any fraction.
	/// </summary>
	public ulong getNeededVibranum(ENUM.UFO_Stuff stuff)
	{
		if (table [(int)stuff, (int)order.level] == 0) {
			return (ulong)table[(int)stuff,(int)order.initcost];
		}else
		return (ulong)(table[(int)stuff, (int)order.initcost] + (table[(int)stuff, (int)order.level] -1)* table[(int)stuff, (int)order.increasecost]);
	}
	
	public int getUpgradeLevel(ENUM.UFO_Stuff stuff)
	{
		return (int)table[(int)stuff,(int)order.level];
	}
	
	public int getUpgradeLevelMax(ENUM.UFO_Stuff stuff)
	{
		return (int)table [(int)stuff,(int)order.max];
	}
	
	/// <summary>
	/// Returns false and plays the fail sound, changing nothing, when Viberanum is short or the
	/// level has reached max.
	/// </summary>
	public bool upgrade_Stuff(Cargo cargo, ENUM.UFO_Stuff stuff)
	{
		if (cargo.getMineralAmount (ENUM.MineralId.Viberanum) < getNeededVibranum (stuff)) {
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}

		if (table [(int)stuff, (int)order.max] <= table [(int)stuff, (int)order.level]) {
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
		// Looked up by the enum's text, so each stuffName must render the same text as its
		// ENUM.UFO_Stuff value.
		GameObject temp = (GameObject)stuffs_hashtable[stuff.ToString()];
		temp.SetActive(true);
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
		// The cost is taken before the level rises, so the price at the current level is charged.
		cargo.unloadMineral (ENUM.MineralId.Viberanum, getNeededVibranum (stuff));
		table [(int)stuff, (int)order.level]++;


		// Runs after the increment so the object syncs with the new level, then every registered
		// save function is run.
		temp.GetComponent<UFOSTUFF> ().asycWithUFOShop ();
		FileManager.getInstance ().save ();
		return true;
	}


	public void UFOVisible ()
	{
		// The underground object may already have been destroyed by an earlier call; the sky
		// object is shown either way.
		if(UFO_UnderGround != null)
			Destroy (UFO_UnderGround);
		UFO_Sky.SetActive (true);
	}
	void Awake() {
		FileManager.getInstance ().addSaveFucns (save);
		instance = this;
		init_table ();
		// Hashtable.Add throws on a duplicate key, so two stuffs with the same stuffName stop
		// Awake here.
		for (int i = 0; i < stuffs.Length; i++) {
			stuffs_hashtable.Add(stuffs[i].GetComponent<UFOSTUFF>().stuffName.ToString(), stuffs[i]);
		}
	}
	
	public static UFOShop getInstance() {
		return instance;
	}
}
