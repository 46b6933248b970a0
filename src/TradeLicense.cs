/*
 * UFO item singleton whose power is UFOShop's TradeLicense power cut down to an int; it has
 * nothing to sync. Awake registers the instance.
 */
using UnityEngine;



public class TradeLicense : UFOSTUFF {

	void Start () {
	}

	public override void asycWithUFOShop(){}

	public int getPower(){ return (int)UFOShop.getInstance().getPower(ENUM.UFO_Stuff.TradeLicense); }

	private static TradeLicense instance;
	public static TradeLicense getInstance() { return instance; }
	
	void Awake(){ 
		instance = this;
	}
	
}
