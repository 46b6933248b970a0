/*
 * A UFO item that travels up and down between a shallow depth and just above the earth's current
 * depth, collecting chests on its way. Awake registers the instance, places it at y = -120 and
 * precomputes the depth factor. Start fetches the singletons and the speed from UFOShop. Each
 * Update moves the collector, converts its height to a depth, turns it around at either end, and
 * adds the reward of any chest at that depth to the cargo's money.
 */
using UnityEngine;

public class MoneyCollector : UFOSTUFF {
	
	public static readonly string isFirst = "moneyCollectorFirst";
	
	// Use this for initialization
	void Start () {

		earth = Earth.getInstance ();
		chestmanager = ChestManager.getInstance ();
		cargo = Cargo.getInstance ();
		asycWithUFOShop ();
	}

	public override void asycWithUFOShop () {
		speed = UFOShop.getInstance ().getPower (ENUM.UFO_Stuff.MoneyCollector);
	}	
	
	// Update is called once per frame
	void Update () {
		transform.Translate (0, curDirection * speed * Time.deltaTime, 0);

		// Depth is the negated y times the reciprocal of DEPTHUNIT, cast to int.
		curDepth = (int)(-transform.position.y * div_depthUnit); 


		// The turning points are two-unit bands, not exact depths. With an earth depth of 100, the
		// collector turns up at depth 97 or 98. With min_depth 25, it turns down at 26 or 27.
		if(curDepth <=  earth.getdepth()-2 && curDepth >= earth.getdepth()-3){
			curDirection = 1f;
		}
		else if(curDepth >= min_depth+1 && curDepth <= min_depth+2 ){
			curDirection = -1f;
		}


		Chest chest = chestmanager.getChestInDepth(curDepth);		
		if (chest != null) {
			// The chest is destroyed after its reward is paid, so the same chest is not paid
			// twice.
			cargo.moneyIncrease(chestmanager.reward(chest.depth));

			Destroy(chest.gameObject);
		} 
	
	
	}

	public void save(){
		
		PlayerPrefs.SetString(isFirst,"no");

		// Stores the position as -curDepth * 3, written as a string.
		PlayerPrefs.SetString ("moneycollector_PositionY", (-curDepth * 3f).ToString ());
	
	}

	public void load(){
		// Returns early if nothing has been saved; otherwise the method does nothing more.
		if(PlayerPrefs.GetString(isFirst ) == string.Empty) {
			return;
		}
		
	}
	private void Awake(){

		instance = this;

		transform.position = new Vector3 (transform.position.x, -120f,transform.position.z); //up robby

		// The reciprocal is computed once here so that Update can multiply instead of divide.
		div_depthUnit = 1f / ENUM.Unit.DEPTHUNIT;

	}

	private const int min_depth = 25;

	private Cargo cargo;
	private Earth earth;
	private ChestManager chestmanager;

	private int curDepth = min_depth;
	
	private float speed = 200f;
	private float curDirection = -1;

	private float div_depthUnit; // = div하여 미리캐스팅 해놓음

	private static MoneyCollector instance;
	public static MoneyCollector getInstance() { return instance; }
	
}
