using UnityEngine;
using System.Collections;

/// <summary>
/// Singleton shop. Each row of table is one item, indexed by ENUM.UFO_Stuff; only the level column
/// is saved.
/// </summary>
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
	/// Rows 8 and 9 are never filled in, so their cost, power and maximum are all 0.
	/// </summary>
	float[,] table = new float[10,6];
	//	level,  비브라늄갯수, 비브라늄갯수증가치, Power, 파워증가치, 맥스레벨
	public GameObject UFO_UnderGround;
	public GameObject UFO_Sky;
	public GameObject[] stuffs;
	Hashtable stuffs_hashtable = new Hashtable();

	static UFOShop instance;
	
	void init_table()
	{

		table[0,(int)order.level] = 0; 
		table[0,(int)order.initcost] = 100;
		table[0,(int)order.increasecost] = 50;
		table[0,(int)order.initpower] = 1.2f;
		table[0,(int)order.increasepower] = 0.5f;
		table[0,(int)order.max] = 300;

		table[3,(int)order.level] = 0; 
		table[3,(int)order.initcost] = 2500;
		table[3,(int)order.increasecost] = 0;
		table[3,(int)order.initpower] = 0f;
		table[3,(int)order.increasepower] = 0f;
		table[3,(int)order.max] = 300;
		
		table[2,(int)order.level] = 0; 
		table[2,(int)order.initcost] = 10000;
		table[2,(int)order.increasecost] = 0;
		table[2,(int)order.initpower] = 0f;
		table[2,(int)order.increasepower] = 0f;
		table[2,(int)order.max] = 300;

		table[1,(int)order.level] = 0; 
		table[1,(int)order.initcost] = 1000;
		table[1,(int)order.increasecost] = 200;
		table[1,(int)order.initpower] = 2f;
		table[1,(int)order.increasepower] = 1;
		table[1,(int)order.max] = 95;

		table[4,(int)order.level] = 0; 
		table[4,(int)order.initcost] = 6000;
		table[4,(int)order.increasecost] = 500;
		table[4,(int)order.initpower] = 0.8f;
		table[4,(int)order.increasepower] = 1f;
		table[4,(int)order.max] = 10;

		table[5,(int)order.level] = 0; 
		table[5,(int)order.initcost] = 3000;
		table[5,(int)order.increasecost] = 3000;
		table[5,(int)order.initpower] = 0.1f;
		table[5,(int)order.increasepower] = 0.3f;
		table[5,(int)order.max] = 4;

		table[6,(int)order.level] = 0; 
		table[6,(int)order.initcost] = 5000;
		table[6,(int)order.increasecost] = 5000;
		table[6,(int)order.initpower] = 2f;
		table[6,(int)order.increasepower] = 1f;
		table[6,(int)order.max] = 10;

		table[7,(int)order.level] = 0; 
		table[7,(int)order.initcost] = 16000;
		table[7,(int)order.increasecost] = 0;
		table[7,(int)order.initpower] = 0f;
		table[7,(int)order.increasepower] = 0f;
		table[7,(int)order.max] = 1;
	}

	public float getInitPower(ENUM.UFO_Stuff stuff)
	{
		return table [(int)stuff, (int)order.initpower];
	}

	public float getIncreasePower(ENUM.UFO_Stuff stuff)
	{
		return table [(int)stuff, (int)order.increasepower];
	}
	

	public void save()
	{
		for (int i = 0; i < this.table.GetLength(0); i++) {
			// Levels are saved by row index, so changing the order of the rows changes which saved
			// level each item gets.
			PlayerPrefs.SetFloat("ufoshop_stufflevel" + i, table[i, 0]);
		}
	}

	void load()
	{
		if(FileManager.isFirst()) return;
		for (int i = 0; i < this.table.GetLength(0); i++) {
			table[i,0] = PlayerPrefs.GetFloat("ufoshop_stufflevel" + i);
		}
	}


	// Use this for initialization
	void Start () {
		load ();
		// Item i is read from row i and looked up by its stuffName, so the stuffs array must
		// follow the enum order.
		for (int i = 0 ;i < stuffs.Length; i++) {
			if (table[i,0] != 0) {
				((GameObject)stuffs_hashtable[stuffs[i].GetComponent<UFOSTUFF>().stuffName.ToString()]).SetActive(true);
			}else{
				((GameObject)stuffs_hashtable[stuffs[i].GetComponent<UFOSTUFF>().stuffName.ToString()]).SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Levels 0 and 1 both give the initial power; each level after that adds increasepower, so row
	/// 0 at level 3 gives 1.2 + 2*0.5 = 2.2.
	/// </summary>
	public float getPower(ENUM.UFO_Stuff stuff)
	{
		if (table [(int)stuff,0] == 0) {
			return table[(int)stuff,(int)order.initpower]; 
		} else {
			return table[(int)stuff,(int)order.initpower] + (table[(int)stuff,(int)order.level]-1)*table[(int)stuff,(int)order.increasepower];
		}
	}
	
	/// <summary>
	/// The first two purchases cost initcost; each after that adds increasecost, so row 1 at level
	/// 3 costs 1000 + 2*200 = 1400.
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
	
	public bool upgrade_Stuff(Cargo cargo, ENUM.UFO_Stuff stuff)
	{
		// The cost is checked before the maximum level, so both failures play the same sound and
		// return false.
		if (cargo.getMineralAmount (ENUM.MineralId.Viberanum) < getNeededVibranum (stuff)) {
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}

		if (table [(int)stuff, (int)order.max] <= table [(int)stuff, (int)order.level]) {
			SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.fail);
			return false;
		}
		GameObject temp = (GameObject)stuffs_hashtable[stuff.ToString()];
		temp.SetActive(true);
		SoundManager.getInstance().playSoundOnShop(SoundManager.SOUND.craft);
		// The cost is taken before the level goes up, so the price paid is the one for the current
		// level.
		cargo.unloadMineral (ENUM.MineralId.Viberanum, getNeededVibranum (stuff));
		table [(int)stuff, (int)order.level]++;


		temp.GetComponent<UFOSTUFF> ().asycWithUFOShop ();
		// A full save follows every purchase, so the new level and the lower ore count are saved
		// together.
		FileManager.getInstance ().save ();
		return true;
	}


	public void UFOVisible ()
	{
		if(UFO_UnderGround != null)
			Destroy (UFO_UnderGround);
		UFO_Sky.SetActive (true);
	}
	void Awake() {
		FileManager.getInstance ().addSaveFucns (save);
		instance = this;
		init_table ();
		for (int i = 0; i < stuffs.Length; i++) {
			// Hashtable.Add throws on a duplicate key, so two items with the same stuffName stop
			// Awake.
			stuffs_hashtable.Add(stuffs[i].GetComponent<UFOSTUFF>().stuffName.ToString(), stuffs[i]);
		}
	}
	
	public static UFOShop getInstance() {
		return instance;
	}
}
