/*
 * Tracks the player's cargo hold: how much of each mineral it holds, the total load against a
 * maximum, and the money, and keeps the UI labels up to date. Viberanum is stored without counting
 * toward capacity. Loading clamps the load to the maximum and fires the full listeners. Unloading
 * from an exactly full hold fires the unload listeners first. Awake registers save with
 * FileManager and sets the static instance. Start then loads saved values, rebuilds capacity from
 * the mineral counts, equips the saved cargo and refreshes the labels.
 */
using UnityEngine;

public class Cargo : MonoBehaviour {

	private ENUM.CargoId ID = ENUM.CargoId.BasicCargo;

	public GameObject curCargo;
	
	private ulong maxCapacity = 1000;
	/// <summary>
	/// Reciprocal of maxCapacity, set in equipCargo, so the percent label multiplies instead of
	/// dividing. It stays zero until equipCargo runs.
	/// </summary>
	private float divMaxCapacity;
	private ulong capacity = 0;

	private ulong[] minerals = new ulong[50];

	private ulong money = 2525252525252525;

	public delegate void callback();

	private callback[] OnFullOfCapacitys = new callback[100];

	private int fullCallbackCount = 0;

	private callback[] OnUnloadOfMinerals = new callback[100];
	private int unloadCallbackCount = 0;

	public UILabel[] label_money;
	public UILabel label_percent;

	public ulong getCurmoney() {
		return money;
	}

	void setPercentOfCapacity() {
		// Example: capacity 250 with a maximum of 1000 gives 250 * 0.001 * 100, which shows as
		// "25.0%".
		label_percent.text = (getCurCapacity() * getDivMaxCapacity() * 100).ToString ("N1") + "%";
	}

	public void save() {
		PlayerPrefs.SetInt ("curCargoId_cargo", (int)ID);
		// Writes mineral slots 0 to 26 as strings, since PlayerPrefs has no ulong type. load reads
		// the same keys back.
		for(int i=0; i<27; ++i) {
			PlayerPrefs.SetString("mineral_cargo" + ((ENUM.MineralId)i).ToString (), minerals[i].ToString ());
		}
		PlayerPrefs.SetString ("money_cargo", money.ToString ());
		PlayerPrefs.SetString ("capacity_cargo", capacity.ToString ());
	}

	void load() {
		// On the first run nothing is read, so the field defaults stay.
		if (FileManager.isFirst ()) {
			return;
		}

		ID = (ENUM.CargoId)PlayerPrefs.GetInt ("curCargoId_cargo");
		money = ulong.Parse(PlayerPrefs.GetString ("money_cargo"));
		capacity = ulong.Parse(PlayerPrefs.GetString ("capacity_cargo"));
		for(int i=0; i<27; ++i) {
			// Slots with no stored value are left at zero.
			if(PlayerPrefs.GetString ("mineral_cargo" + ((ENUM.MineralId)i).ToString ()) != string.Empty) {
				minerals[i] = ulong.Parse(PlayerPrefs.GetString ("mineral_cargo" + ((ENUM.MineralId)i).ToString ()));
			}
		}
	}

	public ulong getMaxCapacity() {
		return maxCapacity;
	}
	
	public void addUnloadOfCapacityListner(callback OnUnloadOfMineral) {
		// Listeners are kept in the order they were added, and they fire in that order.
		OnUnloadOfMinerals [unloadCallbackCount++] = OnUnloadOfMineral;
	}
	
	public void addFullOfCapacityListner(callback OnFullOfCapacity) {
		OnFullOfCapacitys [fullCallbackCount++] = OnFullOfCapacity;
	}

	public void vibranumincrease_debug() {
		loadMineral (ENUM.MineralId.Viberanum, 1000000000);
	}
 
	void Start() {
		load ();
		ulong _capacity = 0;
		
		for (int i=1; i<26; ++i) {
			_capacity += minerals[i];
		}
		// Capacity is rebuilt from the stored counts rather than taken from the saved capacity,
		// with Viberanum's count taken out.
		_capacity -= minerals[(int)ENUM.MineralId.Viberanum];
		
		capacity = _capacity;
		
		
		// This must run before the full check so that maxCapacity matches the saved cargo.
		equipCargo (ID);

		if (capacity >= maxCapacity) {
			for (int i = 0; i < fullCallbackCount; ++i) {
				OnFullOfCapacitys [i] ();
			}
		}
		setPercentOfCapacity ();
		setMoneyLabel ();
	}
	
	public float getDivMaxCapacity() {
		return divMaxCapacity;
	}
	
	public ulong getCurCapacity() {
		return capacity;
	}

	public ENUM.CargoId getCurCargo() {
		return ID;
	}

	public ulong getMineralAmount(ENUM.MineralId id) {
		return minerals[(int)id];
	}

	public ENUM.CargoId curId() {
		return ID;
	}

	public void equipCargo(ENUM.CargoId id) {
		ID = id;

		// Swaps the shown object: the new one takes the old one's position and parent before the
		// old one is destroyed.
		GameObject newCargo = ShopOfCargo.getInstance ().getCargo (ID);

		newCargo.transform.position = curCargo.transform.position;
		newCargo.transform.parent = curCargo.transform.parent;

		Destroy (curCargo);

		curCargo = newCargo;

		maxCapacity = ShopOfCargo.getInstance ().getCargo_MaxCapacity (ID);

		divMaxCapacity = (float)(1d / maxCapacity);
	}

	public void setMoneyLabel() {
		for (int i=0; i<label_money.Length; ++i) {
			label_money[i].text = money.ToString("N0");
		}
	}

	public void moneyIncrease(ulong _money) {
		if (money + _money > 9223372036854775808) {
			return;
		}

		money += _money;
	
		setMoneyLabel ();
	}

	public bool moneyDecrease(ulong _money) {
		// Returns false and leaves money unchanged when the amount is more than the balance.
		if(_money > money) {
			return false;
		}

		money -= _money;

		setMoneyLabel ();

		return true;
	}
	
	public ulong unloadMineral(ENUM.MineralId id, ulong amount) {
		if (amount > minerals [(int)id]) {
			return 0;
		}

		// Viberanum skips the capacity bookkeeping and the percent label.
		if(id == ENUM.MineralId.Viberanum) {
			minerals[(int)id] -= amount;
			return amount;
		}

		// Unload listeners fire only when the hold was exactly full before this removal.
		if (capacity == maxCapacity) {
			for(int i=0; i<unloadCallbackCount; ++i) {
				OnUnloadOfMinerals[i]();
			}
		}
		
		capacity -= amount;
		minerals [(int)id] -= amount;

		setPercentOfCapacity ();

		return amount;
	}

	public bool loadMineral(ENUM.MineralId mineralId, ulong amount) {
		if(mineralId == ENUM.MineralId.Viberanum) {
			minerals[(int)mineralId] += amount;
			return true;
		}

		if (capacity >= maxCapacity)
			return false;
		
		capacity += amount;
		
		minerals [(int)mineralId] += amount;
		
		// Example: capacity 990, maximum 1000, load 25. Capacity becomes 1015, so 15 is taken back
		// off the mineral, leaving 10 added. Capacity is set to 1000, the full listeners fire, and
		// the method returns false.
		if (capacity > maxCapacity) {
			minerals[(int)mineralId] -= capacity - maxCapacity;
			
			capacity = maxCapacity;
			
			for(int i=0; i<fullCallbackCount; ++i) {
				OnFullOfCapacitys[i]();
			}
			
			setPercentOfCapacity ();

			return false;
		}

		setPercentOfCapacity ();
		
		return true;
	}

	// 미네랄 적재량을 1 늘림
	// return 
	// true : 가득차지 않음
	// false : 가득 찬 상태  
	public bool loadMineral(ENUM.MineralId mineralId) {
		if(mineralId == ENUM.MineralId.Viberanum) {
			minerals[(int)mineralId]++;
			return true;
		}

		if (capacity >= maxCapacity)
			return false;

		ulong amount = 1;

		capacity += amount;
		
		minerals [(int)mineralId] += amount;
		
		// Unlike the amount overload, this uses >=, so reaching the maximum exactly also fires the
		// full listeners and returns false.
		if (capacity >= maxCapacity) {
			minerals[(int)mineralId] -= capacity - maxCapacity;

			capacity = maxCapacity;

			for(int i=0; i<fullCallbackCount; ++i) {
				OnFullOfCapacitys[i]();
			}

			setPercentOfCapacity ();

			return false;
		}

		setPercentOfCapacity ();
		
		return true;
	}
	
	void Awake() {
		// Registers save so FileManager can call it. The instance is set here so that other
		// scripts can reach it through getInstance in their own Start.
		FileManager.getInstance ().addSaveFucns (save);
		instance = this;
	}

	private static Cargo instance;
	public static Cargo getInstance() {
		return instance;
	}
}
