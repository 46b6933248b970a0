/*
 * Tracks how deep the player has dug and how much of the current layer remains, turning damage
 * passed to beHited into new layers. Each layer's hit points come from getHp, which remaps the
 * depth and scales TABLE_HP by band; divMaxHp caches the reciprocal for the percent label. When a
 * layer breaks, registered listeners get the new depth, then the km label, explosions, tunnel and
 * one of two alternating bottom objects are placed at depth times ENUM.Unit.DEPTHUNIT below zero.
 * Awake registers save and publishes the instance; Start loads the saved state and rebuilds every
 * dug layer without explosions.
 */
using UnityEngine;
using System.Collections;

public class Earth : MonoBehaviour {
	public delegate void callBack(int depth);
	/// <summary>
	/// Replaced in Start and on each new layer by getHp(depth); divMaxHp is always set right after
	/// it to 1 / maxHp.
	/// </summary>
	private float maxHp = 2.0f;
	/// <summary>
	/// Count of layers dug so far; it is saved, bounds the rebuild loop in Start, and at exactly
	/// 12000 makes beHited ignore damage.
	/// </summary>
	private int depth;
	public float hp = 40.0f;
	private float divMaxHp;
	public GameObject prefab_tunnel;
	public GameObject[] tunnelObj_List;
	public GameObject prefab_explode;
	/// <summary>
	/// Two floor objects that leapfrog: Start and setBottom keep index 0 under odd depths and index
	/// 1 under even depths.
	/// </summary>
	public GameObject[] bottom; 
	public UILabel label_depth;
	public UILabel label_depth_percent;
	
	/// <summary>
	/// Holds callBack delegates in registration order; beHited casts each entry back to callBack,
	/// so only that type may be added.
	/// </summary>
	ArrayList OnDigList = new ArrayList();
	
	private UIparent ui;
	private static Earth instance;

	/// <summary>
	/// Either 1 or -1; getHp returns a flat 10 while it is -1.
	/// </summary>
	int debugToggle = 1;

	/// <summary>
	/// Registered with FileManager in Awake, so it runs with the other save functions and writes
	/// the "depth" and "hp" keys that load reads.
	/// </summary>
	public void save()
	{
		PlayerPrefs.SetInt ("depth", depth);
		PlayerPrefs.SetFloat ("hp", hp);
	}

	void load()
	{
		// On a first run nothing is read, so depth stays 0 and hp keeps the value Start gave it.
		if(FileManager.isFirst()) return;
		depth = PlayerPrefs.GetInt ("depth");
		hp = PlayerPrefs.GetFloat ("hp");
	}


	public void DebugEarth()
	{
		debugToggle*=-1;
	}

	// Use this for initialization
	void Start () {
		// Default that load overwrites when a save exists; on a first run it is what the clamp
		// below compares against the depth-0 maximum.
		hp = maxHp;

		load ();

		// A saved depth of exactly 12000, where beHited stops, is moved one layer on once quest 40
		// reports rewarded; getHp then maps 12001 to 2001.
		if (depth == 12000 && ControllCenter.getInstance ().getQuestState (40) == ControllCenter.StateofQuest.rewarded) {
			depth++;
				}

		maxHp = getHp(depth);
		divMaxHp = 1.0f / maxHp;
		// A loaded hp above the new maximum is replaced by a tenth of that maximum, cut to a whole
		// number by the ulong cast.
		if (hp > maxHp) {
			hp = (ulong)(maxHp*0.1f);
				}

		setDepthLabels ();

		// Must be assigned before the loop, because setTunnelNoExplode positions labels through
		// ui.getLabel_km.
		ui = UIparent.getInstance ();
		for (int i = 1; i <= depth; i++) {
						setTunnelNoExplode (i);
				}

		// For depth 4, bottom[0] goes to -(3 * DEPTHUNIT + 6) and bottom[1] to -(4 * DEPTHUNIT +
		// 6), so the odd and even floors sit under the last two layers.
		if (depth % 2 == 0) {
			bottom [0].transform.position = new Vector3 (bottom [0].transform.position.x, -1 * (ENUM.Unit.DEPTHUNIT * (depth - 1) + 6), bottom [0].transform.position.z);
			bottom [1].transform.position = new Vector3 (bottom [1].transform.position.x, -1 * (ENUM.Unit.DEPTHUNIT * depth + 6), bottom [1].transform.position.z);
				} else {
			bottom [0].transform.position = new Vector3 (bottom [0].transform.position.x, -1 * (ENUM.Unit.DEPTHUNIT * depth + 6), bottom [0].transform.position.z);
			bottom [1].transform.position = new Vector3 (bottom [1].transform.position.x, -1 * (ENUM.Unit.DEPTHUNIT * (depth - 1) + 6), bottom [1].transform.position.z);
				} 
		
	}

	void setDepthLabels()
	{
		label_depth.text = depth.ToString () + " Km";
	}


	/// <summary>
	/// getHp reads entries 0 to 490 directly, scaled per band, and uses entries 400, 450 and 500 as
	/// bases for the deeper linear bands.
	/// </summary>
	private float[] TABLE_HP = new float[]{25f, 125f, 133f, 150f, 177f, 200f, 235f, 270f, 313f, 350f, 416f, 500f, 553f, 736f, 979f, 1302f, 1732f, 2303f, 3064f, 4074f, 5419f, 7207f, 9586f, 12749f, 16956f, 22552f, 28190f, 35237f, 44046f, 55058f, 68823f, 86028f, 107535f, 134419f, 168024f, 210030f, 262537f, 328172f, 410215f, 512769f, 640961f, 769153f, 922983f, 1.10758e+06f, 1.329096e+06f, 1.594915e+06f, 1.913898e+06f, 2.296678e+06f, 2.756014e+06f, 3.307216e+06f, 3.968659e+06f, 4.762391e+06f, 5.71487e+06f, 6.857844e+06f, 8.229412e+06f, 9.875295e+06f, 1.1850354e+07f, 1.4220424e+07f, 1.7064508e+07f, 2.0477412e+07f, 2.4572892e+07f, 2.9487472e+07f, 3.538497e+07f, 4.246196e+07f, 5.095435e+07f, 6.1145224e+07f, 7.3374264e+07f, 8.804912e+07f, 1.0565894e+08f, 1.2679074e+08f, 1.5214888e+08f, 1.8257866e+08f, 2.1909438e+08f, 2.6291326e+08f, 3.154959e+08f, 3.785951e+08f, 4.543141e+08f, 5.4517696e+08f, 6.5421235e+08f, 7.850548e+08f, 9.420657e+08f, 1.1304788e+09f, 1.3565747e+09f, 1.6278897e+09f, 1.9534675e+09f, 2.344161e+09f, 2.6957852e+09f, 3.100153e+09f, 3.565176e+09f, 4.0999524e+09f, 4.714945e+09f, 5.422187e+09f, 6.235515e+09f, 7.170842e+09f, 8.2464686e+09f, 9.483439e+09f, 1.0905954e+10f, 1.2541848e+10f, 1.4423125e+10f, 1.6586594e+10f, 1.9074583e+10f, 2.193577e+10f, 2.5226136e+10f, 2.9010057e+10f, 3.3361566e+10f, 3.83658e+10f, 4.220238e+10f, 4.642262e+10f, 5.106488e+10f, 5.617137e+10f, 6.1788504e+10f, 6.7967353e+10f, 7.476409e+10f, 8.2240496e+10f, 9.046455e+10f, 9.9511e+10f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 1e+11f, 2e+11f, 2e+11f, 2e+11f, 2e+11f, 2e+11f, 2e+11f, 2e+11f, 2e+11f, 2e+11f, 2e+11f, 3e+11f, 3e+11f, 3e+11f, 3e+11f, 3e+11f, 3e+11f, 3e+11f, 3e+11f, 3e+11f, 3e+11f, 4e+11f, 4e+11f, 4e+11f, 4e+11f, 4e+11f, 4e+11f, 4e+11f, 4e+11f, 4e+11f, 4e+11f, 5e+11f, 5e+11f, 5e+11f, 5e+11f, 5e+11f, 5e+11f, 5e+11f, 5e+11f, 5e+11f, 5e+11f, 6e+11f, 6e+11f, 6e+11f, 6e+11f, 6e+11f, 6e+11f, 6e+11f, 6e+11f, 6e+11f, 6e+11f, 7e+11f, 7e+11f, 7e+11f, 7e+11f, 7e+11f, 7e+11f, 7e+11f, 7e+11f, 7e+11f, 7e+11f, 8e+11f, 8e+11f, 8e+11f, 8e+11f, 8e+11f, 8e+11f, 8e+11f, 8e+11f, 8e+11f, 8e+11f, 9e+11f, 9e+11f, 9e+11f, 9e+11f, 9e+11f, 9e+11f, 9e+11f, 9e+11f, 9e+11f, 9e+11f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 1e+12f, 2e+12f, 2e+12f, 2e+12f, 2e+12f, 2e+12f, 2e+12f, 2e+12f, 2e+12f, 2e+12f, 2e+12f, 3e+12f, 3e+12f, 3e+12f, 3e+12f, 3e+12f, 3e+12f, 3e+12f, 3e+12f, 3e+12f, 3e+12f, 4e+12f, 4e+12f, 4e+12f, 4e+12f, 4e+12f, 4e+12f, 4e+12f, 4e+12f, 4e+12f, 4e+12f, 4e+12f, 5e+12f, 5e+12f, 5e+12f, 5e+12f, 5e+12f, 5e+12f, 5e+12f, 5e+12f, 5e+12f, 6e+12f, 6e+12f, 6e+12f, 6e+12f, 6e+12f, 6e+12f, 6e+12f, 6e+12f, 6e+12f, 6e+12f, 7e+12f, 7e+12f, 7e+12f, 7e+12f, 7e+12f, 7e+12f, 7e+12f, 7e+12f, 7e+12f, 7e+12f, 8e+12f, 8e+12f, 8e+12f, 8e+12f, 8e+12f, 8e+12f, 8e+12f, 8e+12f, 8e+12f, 8e+12f, 9e+12f, 9e+12f, 9e+12f, 9e+12f, 9e+12f, 9e+12f, 9e+12f, 9e+12f, 9e+12f, 9e+12f, 1e+13f, 1e+13f, 1e+13f, 1e+13f, 1e+13f, 1e+13f, 1e+13f, 1e+13f, 1e+13f, 1e+13f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f, 1e+14f};

	public float getDivMaxHp()
	{
		return divMaxHp;
	}
	
	public float getcurHp()
	{
		return hp;
	}
	
	public int getdepth()
	{
		return depth;
	}
	
	/// <summary>
	/// The same delegate added twice is stored twice and called twice per layer.
	/// </summary>
	public void AddDigListener(callBack _OnDig)
	{
		OnDigList.Add (_OnDig);
	}
	
	/// <summary>
	/// ArrayList.Remove drops only the first equal delegate, matched by target and method.
	/// </summary>
	public void removeDigListener(callBack _Ondig)
	{
		OnDigList.Remove (_Ondig);
	}
	
	/// <summary>
	/// Subtracts power from the current layer; at most one layer breaks per call, however large
	/// power is.
	/// </summary>
	public void beHited(double power)
	{
		// Depth 12000 is a stop: no damage applies and the percent label is not refreshed.
		if (depth == 12000)
						return;
		
		hp = (float)(hp - power);
		if (hp <= 0) {
			depth++;
			maxHp = getHp (depth);
			divMaxHp = 1.0f / maxHp;
			// The new layer starts full, so damage beyond the old layer's remaining hp is
			// discarded.
			hp = maxHp; 

			// Listeners run with the new depth before the tunnel and bottom are moved, in the
			// order they were added.
			for (int i = 0; i < OnDigList.Count; i++) {
				callBack func = (callBack)OnDigList [i];
				func (depth);
			}

			setTunnel (depth);
			setBottom ();
			setDepthLabels();
		}

		// Shows the fraction of the layer already dug: with hp 30 of maxHp 40 it gives (1 - 0.75)
		// * 100 = "(25.000%)".
		label_depth_percent.text = "("+((1-divMaxHp * hp) * 100).ToString("N3")+"%)";



	}
	
	/// <summary>
	/// Moves only the floor matching the new depth's parity, leaving the other under the previous
	/// layer, as Start arranges it.
	/// </summary>
	void setBottom()
	{
		if (depth % 2 == 1) {
			bottom [0].transform.position = new Vector3 (bottom [0].transform.position.x, -1 * (ENUM.Unit.DEPTHUNIT * depth + 6), bottom [0].transform.position.z);
				} else {
			bottom [1].transform.position = new Vector3 (bottom [1].transform.position.x, -1 * (ENUM.Unit.DEPTHUNIT * depth + 6), bottom [1].transform.position.z);
				} 
	}
	
	public void setTunnel(int depth)
	{
		// The km label for this depth sits 1.1 units below the layer's top.
		ui.getLabel_km (depth).transform.position = new Vector3 (0, -1 * depth * ENUM.Unit.DEPTHUNIT - 1.1f, -30);

		// Spawns five explosion prefabs along the layer at x = 0, 2, 4, 6 and 8.
		for(int i = 0; i < 5; i++){
			Instantiate (prefab_explode, new Vector3 (i*2, -1 * depth * ENUM.Unit.DEPTHUNIT+0.2f, -19), Quaternion.identity);
				}

		// Past depth 3000 no tunnel prefab is created; the label and explosions are still placed.
		if (depth > 3000)
						return;
		Instantiate (prefab_tunnel, new Vector3 (0, -1 * depth * ENUM.Unit.DEPTHUNIT, 10), Quaternion.identity);
	}
	
	
	public void setTunnelNoExplode(int depth)
	{
		// The parameter hides the field, so the current dug depth is read through this.depth.
		int gamedepth = this.depth;

		// Label thinning by current depth: the deepest layer always gets its label; depth 3001 to
		// 4999 labels every 2nd layer, 5001 to 6999 every 10th, 7000 and up every 15th, and up to
		// 3000 or exactly 5000 labels every layer.
		if(gamedepth == depth)
		{
			ui.getLabel_km (depth ).transform.position = new Vector3 (0, -1 * depth * ENUM.Unit.DEPTHUNIT - 1.1f, -30);
		}else if(gamedepth >3000 && gamedepth <5000)
		{
			if(depth %2 ==0)
			{
				ui.getLabel_km (depth ).transform.position = new Vector3 (0, -1 * depth * ENUM.Unit.DEPTHUNIT - 1.1f, -30);
					}
				}else if(gamedepth>5000 && gamedepth < 7000)
		{
			if(depth % 10 == 0)
			{
				ui.getLabel_km (depth ).transform.position = new Vector3 (0, -1 * depth * ENUM.Unit.DEPTHUNIT - 1.1f, -30);
					}
		}else if(gamedepth>6000)
		{
			if(depth % 15 == 0)
				{
				ui.getLabel_km (depth ).transform.position = new Vector3 (0, -1 * depth * ENUM.Unit.DEPTHUNIT - 1.1f, -30);
					}
		}else
		{
			ui.getLabel_km (depth ).transform.position = new Vector3 (0, -1 * depth * ENUM.Unit.DEPTHUNIT - 1.1f, -30);
		}



				// Same 3000 limit on tunnel prefabs as setTunnel, so the rebuild in Start matches
				// live digging.
				if (depth > 3000)
						return;
				Instantiate (prefab_tunnel, new Vector3 (0, -1 * depth * ENUM.Unit.DEPTHUNIT, 10), Quaternion.identity);
		}
	
	/// <summary>
	/// Awake runs before any Start, so other components can reach getInstance from their Start.
	/// </summary>
	void Awake() {
		FileManager.getInstance ().addSaveFucns (save);
		instance = this;
				}
	
	public static Earth getInstance() {
		return instance;
	}



	/// <summary>
	/// While DebugEarth has flipped debugToggle to -1, every layer has 10 hit points.
	/// </summary>
	float getHp(int depth)
	{
		if (debugToggle == -1)
						return 10.0f;

		// Depths 6001 to 12000 mirror back down (7000 becomes 5000, 12000 becomes 0); depths above
		// 12000 restart from 2001 (12001 becomes 2001).
		if(depth > 6000 && depth <= 12000)
		{
			depth = 6000 - (depth - 6000);
		}else if(depth > 12000)
		{
			depth = (depth - 12000) + 2000;
		}

				float hp;

		// Depths up to 490 scale their own table entry by a band factor, from 1 down to 0.005.
		if (depth <= 50) {
						hp = TABLE_HP [depth];
				} else if (depth > 50 && depth <= 60) {
						hp = TABLE_HP [depth] * 0.2f;
				} else if (depth > 60 && depth <= 80) {
						hp = TABLE_HP [depth] * 0.01f;
				} else if (depth > 80 && depth <= 490) {
						hp = TABLE_HP [depth] * 0.005f;
				} else if (depth > 490 && depth <= 500) {
						// For 495 this gives TABLE_HP[400] + TABLE_HP[450] * 0.45; the ulong cast
						// drops any fraction.
						hp = (ulong)(TABLE_HP [400] + TABLE_HP [450] * 0.01f * (depth - 450));
						
				} else if (depth > 500 && depth <= 3000) {
						// Linear growth from entry 450: depth 1000 gives TABLE_HP[450] * (1 +
						// 0.005 * 550) = 3.75 times that entry.
						hp = (ulong)(TABLE_HP [450] + TABLE_HP [450] * 0.005f * (depth - 450));
				} else if (depth > 3000 && depth <= 5000) {
						hp = (ulong)(TABLE_HP [500] + TABLE_HP [500] * 0.002f * (depth - 2800));
				} else if (depth > 5000 && depth <= 6000) {
						hp = (ulong)(TABLE_HP [500] + TABLE_HP [500] * 0.001f * 2000);
				} else {
						// Reached only when the remapped depth exceeds 6000, which happens for
						// original depths above 16000.
						hp = (ulong)(TABLE_HP [500] + TABLE_HP [500] * 0.01f * (depth - 3000));
				}
		return hp;

	}


}
