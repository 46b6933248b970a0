using UnityEngine;

/// <summary>
/// The drill: wears one drill, engine and fan from ShopOfDrill and hits the earth with their power
/// every frame.
/// </summary>
public class Drill : MonoBehaviour {

	/// <summary>
	/// The worn parts' objects in the scene; each equip swaps one for a new instance of its prefab.
	/// </summary>
	public GameObject curDrill;
	public GameObject curEngine;
	public GameObject curFan;

	private ENUM.DrillId drillId = ENUM.DrillId.BasicDrill;
	private ENUM.EngineId engineId = ENUM.EngineId.BasicEngine;
	private ENUM.FanId fanId = ENUM.FanId.BasicFan;

	/// <summary>
	/// Multiplier of the worn sword's effect; 0 means no effect.
	/// </summary>
	private float productSward = 0;

	/// <summary>
	/// Multiplier of the UFO amplifier while it runs; 0 means it is not running.
	/// </summary>
	private float productAmplifier = 0;

	private static Drill instance;

	public void save() {
		PlayerPrefs.SetInt("curDrillId_drill", (int)drillId);
		PlayerPrefs.SetInt("curEngineId_drill", (int)engineId);
		PlayerPrefs.SetInt("curFanId_drill", (int)fanId);
	}

	void load() {
		if (FileManager.isFirst())
			return;
		drillId = (ENUM.DrillId)PlayerPrefs.GetInt("curDrillId_drill", (int)ENUM.DrillId.BasicDrill);
		engineId = (ENUM.EngineId)PlayerPrefs.GetInt("curEngineId_drill", (int)ENUM.EngineId.BasicEngine);
		fanId = (ENUM.FanId)PlayerPrefs.GetInt("curFanId_drill", (int)ENUM.FanId.BasicFan);
	}

	void Awake() {
		FileManager.getInstance().addSaveFucns(save);
		instance = this;
		load();
	}

	void Start() {
		equipDrill(drillId);
		equipEngine(engineId);
		equipFan(fanId);
	}

	/// <summary>
	/// One hit a frame: power times the frame's time, times each running multiplier. Earth stops the
	/// digging at 12000 by itself.
	/// </summary>
	void Update() {
		double power = getCurPower() * (double)Time.deltaTime;
		if (productSward != 0)
			power *= productSward;
		if (productAmplifier != 0)
			power *= productAmplifier;
		Earth.getInstance().beHited(power);
	}

	public static Drill getInstance() {
		return instance;
	}

	public ENUM.DrillId getCurDrillId() {
		return drillId;
	}

	public ENUM.EngineId getCurEngineId() {
		return engineId;
	}

	public ENUM.FanId getCurFanId() {
		return fanId;
	}

	public void equipDrill(ENUM.DrillId id) {
		drillId = id;
		curDrill = swapPart(curDrill, ShopOfDrill.getInstance().getDrill(id));
	}

	public void equipEngine(ENUM.EngineId id) {
		engineId = id;
		curEngine = swapPart(curEngine, ShopOfDrill.getInstance().getEngine(id));
	}

	public void equipFan(ENUM.FanId id) {
		fanId = id;
		curFan = swapPart(curFan, ShopOfDrill.getInstance().getFan(id));
	}

	/// <summary>
	/// Puts the new part where the old one was, as Cargo.equipCargo swaps the hold, and destroys the
	/// old one at once: a sword part's effect stops in its OnDestroy, before the new part's Start.
	/// </summary>
	private GameObject swapPart(GameObject oldPart, GameObject newPart) {
		newPart.transform.position = oldPart.transform.position;
		newPart.transform.parent = oldPart.transform.parent;
		DestroyImmediate(oldPart);
		return newPart;
	}

	/// <summary>
	/// Drill plus engine plus fan power, times the engine's buster.
	/// </summary>
	public ulong getCurPower() {
		ShopOfDrill shop = ShopOfDrill.getInstance();
		ulong power = shop.getDrillPower(drillId) + shop.getEnginePower(engineId) + shop.getFanPower(fanId);
		return (ulong)(power * (double)shop.getEngineBuster(engineId));
	}

	public void setProductSward(float product) {
		productSward = product;
	}

	public void setProductAmplifier(float product) {
		productAmplifier = product;
	}
}
