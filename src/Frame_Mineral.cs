/*
 * One row of the mineral sale list. setMineral caches the id and its unit cost once, and Update
 * shows the held amount and its total value, amount times cost, every frame. Selling goes through
 * the confirmation popup when UIparent's isMineralSafe is set, otherwise straight to ShopOfCargo.
 */
using UnityEngine;

public class Frame_Mineral : MonoBehaviour {
	
	private ENUM.MineralId id;
	
	public UILabel label_name;
	public UISprite sprite_main;
	public UILabel label_curAmount;
	public UILabel label_curCost;

	
	private Cargo cargo;
	
	private ulong cost;
	
	void Start(){
		cargo = Cargo.getInstance ();
	}
	
	public void setMineral(ENUM.MineralId id){
		this.id = id;
		
		label_name.text = ShopOfCargo.getKoreaNameOfMineral (id);
		
		sprite_main.spriteName = id.ToString (); 
		
		cost = ShopOfCargo.getInstance ().getMineralCost (id);
		
	}
	
	void Update(){
		ulong amount = cargo.getMineralAmount (id);
		
		label_curAmount.text = amount.ToString() + "개";
		label_curCost.text = (amount * cost).ToString();
	}
	
	public void sell(){
		
		// With an amount of zero, neither branch runs and nothing happens.
		if(UIparent.getInstance().isMineralSafe && cargo.getMineralAmount( id ) != 0) {
			panel_confirm.getInstance().openUI(id);
		}else if(cargo.getMineralAmount( id ) != 0){
			
			ShopOfCargo.getInstance ().sellMineral (id, cargo);
		}
	}
}
